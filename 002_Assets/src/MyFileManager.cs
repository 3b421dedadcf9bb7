using UnityEngine;
using UnityEngine.UI;

// LoadScene(내 파일): 이 계정이 기기에 받아 둔 콘텐츠(folders+member_id)를 한 줄씩 보이고, 고른 콘텐츠를 받지 않고 뷰어로 연다.
// 홈으로 돌아가기는 뷰어의 메뉴(MenuTouchManager_ViewerScene)로 한다.
public class MyFileManager : MonoBehaviour
{
    public GameObject fileItem; // 목록 한 줄 (Text, Button, BoxCollider): 복사해서 채운다
    public Text emptyText;

    GameObject gazedItem;
    float gazeTime;

    void Start()
    {
        if (!Load.LoadBool("isMyFile"))
            return;

        string[] folders = Load.LoadStringArray("folders" + Load.LoadString("member_id"));
        emptyText.text = Application.systemLanguage.Equals(SystemLanguage.Korean) ? "받아 둔 콘텐츠가 없습니다." : "There are no contents on this device.";
        emptyText.gameObject.SetActive(folders.Length == 0);
        foreach (string contents_id in folders)
        {
            GameObject item = Instantiate(fileItem, fileItem.transform.parent);
            item.name = contents_id;
            // 제목은 마지막으로 플레이한 콘텐츠(contents_id, contents_title)만 기기에 남아 있다
            item.GetComponent<Text>().text = contents_id.Equals(Load.LoadString("contents_id")) ? Load.LoadString("contents_title") : contents_id;
            item.GetComponent<Button>().onClick.AddListener(() => OnClickFileItem(item));
            item.SetActive(true);
        }
    }

    // 시선: 목록 한 줄을 응시 시간(cursorTime)만큼 보면 연다
    void Update()
    {
        RaycastHit hit;
        GameObject looked = Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, 100f) ? hit.collider.gameObject : null;
        gazeTime = looked == gazedItem ? gazeTime + Time.deltaTime : 0;
        gazedItem = looked;
        if (looked != null && looked.transform.parent == fileItem.transform.parent && gazeTime >= Load.LoadInt("cursorTime"))
            OnClickFileItem(looked);
    }

    public void OnClickFileItem(GameObject item)
    {
        fileItem.transform.parent.gameObject.SetActive(false);
        Save.SaveString("contents_id", item.name);
        Save.SaveString("contents_title", item.GetComponent<Text>().text);

        ContentsDataInfo contentsDataInfo = new GameObject("ContentsDataInfo").AddComponent<ContentsDataInfo>();
        contentsDataInfo.contents_id = item.name;
        contentsDataInfo.folderPath = "/" + item.name;
        AutoFade.LoadLevel("Viewer-Scene", 0.3f, 0.5f, Color.black);
    }
}
