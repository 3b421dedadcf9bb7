/*
 * Opens the screen's movie and sets the title from the stored contents_title. The path is the
 * stored movieurl, or for a my-file content the first file in that content's Video folder.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using RenderHeads.Media.AVProVideo;

// 영화관의 스크린: 도움말이 끝나면(HelpManager_cinema) 콘텐츠의 영화를 튼다.
// 내 파일(isMyFile)이면 받아 둔 콘텐츠 폴더(persistentDataPath/contents_id/Video)의 영화, 아니면 movieurl.
public class MovieManager : MonoBehaviour {

    public MediaPlayer mediaPlayer;
    public Text titleText;

    public void StartMovie()
    {
        string path = Load.LoadString("movieurl");
        string videoFolder = Application.persistentDataPath + "/" + Load.LoadString("contents_id") + "/Video";
        // Falls back to movieurl when the folder is missing or empty; otherwise whichever file
        // GetFiles lists first is played.
        if (Load.LoadBool("isMyFile") && Directory.Exists(videoFolder) && Directory.GetFiles(videoFolder).Length > 0)
        {
            path = Directory.GetFiles(videoFolder)[0];
        }
        titleText.text = Load.LoadString("contents_title");
        Debug.Log("movie: " + path);
        mediaPlayer.OpenVideoFromFile(MediaPlayer.FileLocation.AbsolutePathOrURL, path, true);
    }
}
