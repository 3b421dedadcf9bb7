/*
 * Converts between three forms of the fifteen job categories: a Korean category string, an index
 * from 0 to 14 kept in jobIndex, and a label chosen by Application.systemLanguage (Korean, English
 * or Simplified Chinese, and English for any other language). SetJob turns a string into the index
 * and returns the label. ShowJob takes an index and, in Home-Scene, writes the label to the child
 * Job_ButtonText. SendJob turns the stored index back into the Korean string whatever the device
 * language. jobIndex is shared state, so SetJob or ShowJob must run before SendJob, and a string
 * from SendJob fed to SetJob yields the same index again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class JobButtonManager : MonoBehaviour
{
    // 고른 직업 설정
    public string SetJob(string _job)
    {
        // Starts empty and is returned unchanged when _job matches none of the fifteen categories;
        // in that case jobIndex also keeps whatever value it had before the call.
        string jobText = string.Empty;
        // Branches are tested top to bottom with Contains, so _job only has to include a category
        // string, not equal it, and the first category it includes wins. _job must not be null,
        // since Contains is called on it directly.
        if (_job.Contains("관리자, 공학기술자(엔지니어)"))
        {
            // Each branch stores the index that ShowJob and SendJob use for the same category, so
            // the 0 to 14 numbering must stay in step across all three methods.
            jobIndex = 0;

            // Application.systemLanguage is read again in every branch. It decides only the
            // returned label, never the index, so the same _job gives the same jobIndex on every
            // device.
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                jobText = "관리자, 공학기술자(엔지니어)";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                jobText = "Manager, Engineer";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                jobText = "经理，工程师";
            }
            else
            {
                // Any language other than Korean, English or Simplified Chinese falls back to the
                // English label, so this else repeats the English text of the branch above it.
                jobText = "Manager, Engineer";
            }
        }
        else if (_job.Contains("경영·사무·금융·보험"))
        {
            // Example: _job = "경영·사무·금융·보험" on an English device passes the first test without a
            // match, stops here with jobIndex 1 and returns "Business, Office, Finance".
            jobIndex = 1;

            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                jobText = "경영·사무·금융·보험";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                // The English label is for display only; SetJob tests Korean strings, so
                // SetJob("Business, Office, Finance") matches nothing and returns an empty string.
                jobText = "Business, Office, Finance";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                jobText = "商业，办公室，财务";
            }
            else
            {
                jobText = "Business, Office, Finance";
            }
        }
        else if (_job.Contains("교육·연구·법률"))
        {
            // On a Korean device the returned label is the very string that was matched, so SetJob
            // hands the Korean category straight back.
            jobIndex = 2;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                jobText = "교육·연구·법률";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                jobText = "Education, Research, Law";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                jobText = "教育，研究，法律";
            }
            else
            {
                jobText = "Education, Research, Law";
            }
        }
        else if (_job.Contains("의료·보건·사회복지"))
        {
            jobIndex = 3;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                jobText = "의료·보건·사회복지";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                jobText = "Medical, Health Care, Social Welfare";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                jobText = "医疗保健，社会福利";
            }
            else
            {
                jobText = "Medical, Health Care, Social Welfare";
            }
        }
        else if (_job.Contains("문화·예술·신문방송·디자인·캐드"))
        {
            jobIndex = 4;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                jobText = "문화·예술·신문방송·디자인·캐드";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                jobText = "Culture, Art, Broadcasting, Design";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                jobText = "文化，艺术，广播，设计";
            }
            else
            {
                jobText = "Culture, Art, Broadcasting, Design";
            }
        }
        else if (_job.Contains("영업·판매·TM·고객상담"))
        {
            jobIndex = 5;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                jobText = "영업·판매·TM·고객상담";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                jobText = "Sales, Customer Service";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                jobText = "销售，客户服务";
            }
            else
            {
                jobText = "Sales, Customer Service";
            }
        }
        else if (_job.Contains("미용·여행·숙박·오락·스포츠·음식·경비청소"))
        {
            // Because matching uses Contains, a longer _job holding this category string plus
            // extra text still lands here with index 6.
            jobIndex = 6;

            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                jobText = "미용·여행·숙박·오락·스포츠·음식·경비청소";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                jobText = "Beauty, Travel, Lodge, Entertainment, Sports, Janitor";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                jobText = "美容，旅游，旅馆，娱乐，体育，看守";
            }
            else
            {
                jobText = "Beauty, Travel, Lodge, Entertainment, Sports, Janitor";
            }
        }
        else if (_job.Contains("무역·물류·운전·운송"))
        {
            // No category string in this chain contains another whole one, so branch order only
            // matters when _job includes two different categories.
            jobIndex = 7;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                jobText = "무역·물류·운전·운송";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                jobText = "Trade, Distribution, Driving, Transportation";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                jobText = "贸易，分销，驾驶，运输";
            }
            else
            {
                jobText = "Trade, Distribution, Driving, Transportation";
            }
        }

        else if (_job.Contains("건설·건축·토목·환경·에너지·산업안전"))
        {
            jobIndex = 8;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                jobText = "건설·건축·토목·환경·에너지·산업안전";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                jobText = "Construction, Environment, Energy, Industrial Safety";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                jobText = "建筑，环境，能源，工业安全";
            }
            else
            {
                jobText = "Construction, Environment, Energy, Industrial Safety";
            }
        }

        else if (_job.Contains("기계·금속·재료"))
        {
            // Index 9; the Korean label and the Korean key here are the same text, which is true
            // of every branch.
            jobIndex = 9;

            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                jobText = "기계·금속·재료";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                jobText = "Machine, Metal, Raw Material";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                jobText = "机械，金属，原料";
            }
            else
            {
                jobText = "Machine, Metal, Raw Material";
            }
        }
        else if (_job.Contains("전기·전자"))
        {
            jobIndex = 10;

            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                jobText = "전기·전자";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                jobText = "Electricity";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                jobText = "电力";
            }
            else
            {
                jobText = "Electricity";
            }
        }
        else if (_job.Contains("화학·섬유·식품"))
        {
            jobIndex = 11;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                jobText = "화학·섬유·식품";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                jobText = "Chemistry, Textile, Food";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                jobText = "化学，纺织，食品";
            }
            else
            {
                jobText = "Chemistry, Textile, Food";
            }
        }
        else if (_job.Contains("IT·정보통신·웹"))
        {
            // Index 12: SendJob maps it back to "IT·정보통신·웹", so SetJob(SendJob()) returns to this
            // branch and restores jobIndex 12.
            jobIndex = 12;

            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                jobText = "IT·정보통신·웹";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                jobText = "IT, Information Communication";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                jobText = "IT, 信息沟通";
            }
            else
            {
                jobText = "IT, Information Communication";
            }
        }
        else if (_job.Contains("인쇄·목재·가구·종이·공예·상하수·재활용·농림어업·군인"))
        {
            jobIndex = 13;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                jobText = "인쇄·목재·가구·종이·공예·상하수·재활용·농림어업·군인";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                jobText = "Print, Lumber, Furniture, Paper, Military";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                jobText = "打印，木材，家具，纸，军事";
            }
            else
            {
                jobText = "Print, Lumber, Furniture, Paper, Military";
            }
        }
        else if (_job.Contains("생산직·단순노무·경비·청소"))
        {
            // Last branch, index 14; a _job that gets past this test without a match leaves
            // jobText empty and jobIndex untouched.
            jobIndex = 14;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                jobText = "생산직·단순노무·경비·청소";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                jobText = "Production";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                jobText = "生产";
            }
            else
            {
                jobText = "Production";
            }
        }
        // The index is not returned; it stays in jobIndex, where ShowJob can overwrite it and
        // SendJob reads it.
        return jobText;
    }

    // 고른 직업을 보여준다.
    private int jobIndex = -1;

    /// <summary>
    /// Looks up the label for an index and, only in Home-Scene, shows it on the child
    /// Job_ButtonText. JobItemDetail calls it with the number parsed from the clicked item's name,
    /// then calls SendJob.
    /// </summary>
    public void ShowJob(int _jobIndex)
    {
        // Stays empty for an index outside 0 to 14, so in Home-Scene such an index blanks the
        // label.
        string text = string.Empty;
        // Read once into a local here, unlike SetJob, which queries Application.systemLanguage in
        // each branch.
        SystemLanguage systemLanguage = Application.systemLanguage;
        // Stored before the switch checks it, so an out-of-range index is still kept and later
        // makes SendJob log "error" and return an empty string.
        jobIndex = _jobIndex;
        switch (_jobIndex)
        {
            case 0:
                if (systemLanguage.Equals(SystemLanguage.Korean))
                {
                    text = "관리자, 공학기술자(엔지니어)";
                }
                else if (systemLanguage.Equals(SystemLanguage.English))
                {
                    text = "Manager, Engineer";
                }
                else if (systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                {
                    text = "经理，工程师";
                }
                else
                {
                    text = "Manager, Engineer";
                }
                break;
            // Case numbers must match the jobIndex values SetJob assigns and the cases in SendJob.
            // The label in each case repeats SetJob's label for that index, so changing a label
            // means editing both methods.
            case 1:
                if (systemLanguage.Equals(SystemLanguage.Korean))
                {
                    text = "경영·사무·금융·보험";
                }
                else if (systemLanguage.Equals(SystemLanguage.English))
                {
                    text = "Business, Office, Finance";
                }
                else if (systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                {
                    text = "商业，办公室，财务";
                }
                else
                {
                    text = "Business, Office, Finance";
                }
                break;
            case 2:
                if (systemLanguage.Equals(SystemLanguage.Korean))
                {
                    text = "교육·연구·법률";
                }
                else if (systemLanguage.Equals(SystemLanguage.English))
                {
                    text = "Education, Research, Law";
                }
                else if (systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                {
                    text = "教育，研究，法律";
                }
                else
                {
                    text = "Education, Research, Law";
                }
                break;
            case 3:
                if (systemLanguage.Equals(SystemLanguage.Korean))
                {
                    text = "의료·보건·사회복지";
                }
                else if (systemLanguage.Equals(SystemLanguage.English))
                {
                    text = "Medical, Health Care, Social Welfare";
                }
                else if (systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                {
                    text = "医疗保健，社会福利";
                }
                else
                {
                    text = "Medical, Health Care, Social Welfare";
                }
                break;
            case 4:
                if (systemLanguage.Equals(SystemLanguage.Korean))
                {
                    text = "문화·예술·신문방송·디자인·캐드";
                }
                else if (systemLanguage.Equals(SystemLanguage.English))
                {
                    text = "Culture, Art, Broadcasting, Design";
                }
                else if (systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                {
                    text = "文化，艺术，广播，设计";
                }
                else
                {
                    text = "Culture, Art, Broadcasting, Design";
                }
                break;
            case 5:
                if (systemLanguage.Equals(SystemLanguage.Korean))
                {
                    text = "영업·판매·TM·고객상담";
                }
                else if (systemLanguage.Equals(SystemLanguage.English))
                {
                    text = "Sales, Customer Service";
                }
                else if (systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                {
                    text = "销售，客户服务";
                }
                else
                {
                    text = "Sales, Customer Service";
                }
                break;
            case 6:
                if (systemLanguage.Equals(SystemLanguage.Korean))
                {
                    text = "미용·여행·숙박·오락·스포츠·음식·경비청소";
                }
                else if (systemLanguage.Equals(SystemLanguage.English))
                {
                    text = "Beauty, Travel, Lodge, Entertainment, Sports, Janitor";
                }
                else if (systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                {
                    text = "美容，旅游，旅馆，娱乐，体育，看守";
                }
                else
                {
                    text = "Beauty, Travel, Lodge, Entertainment, Sports, Janitor";
                }
                break;
            case 7:
                if (systemLanguage.Equals(SystemLanguage.Korean))
                {
                    text = "무역·물류·운전·운송";
                }
                else if (systemLanguage.Equals(SystemLanguage.English))
                {
                    text = "Trade, Distribution, Driving, Transportation";
                }
                else if (systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                {
                    text = "贸易，分销，驾驶，运输";
                }
                else
                {
                    text = "Trade, Distribution, Driving, Transportation";
                }
                break;
            case 8:
                if (systemLanguage.Equals(SystemLanguage.Korean))
                {
                    text = "건설·건축·토목·환경·에너지·산업안전";
                }
                else if (systemLanguage.Equals(SystemLanguage.English))
                {
                    text = "Construction, Environment, Energy, Industrial Safety";
                }
                else if (systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                {
                    text = "建筑，环境，能源，工业安全";
                }
                else
                {
                    text = "Construction, Environment, Energy, Industrial Safety";
                }
                break;
            case 9:
                if (systemLanguage.Equals(SystemLanguage.Korean))
                {
                    text = "기계·금속·재료";
                }
                else if (systemLanguage.Equals(SystemLanguage.English))
                {
                    text = "Machine, Metal, Raw Material";
                }
                else if (systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                {
                    text = "机械，金属，原料";
                }
                else
                {
                    text = "Machine, Metal, Raw Material";
                }
                break;
            case 10:
                if (systemLanguage.Equals(SystemLanguage.Korean))
                {
                    text = "전기·전자";
                }
                else if (systemLanguage.Equals(SystemLanguage.English))
                {
                    text = "Electricity";
                }
                else if (systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                {
                    text = "电力";
                }
                else
                {
                    text = "Electricity";
                }
                break;
            case 11:
                if (systemLanguage.Equals(SystemLanguage.Korean))
                {
                    text = "화학·섬유·식품";
                }
                else if (systemLanguage.Equals(SystemLanguage.English))
                {
                    text = "Chemistry, Textile, Food";
                }
                else if (systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                {
                    text = "化学，纺织，食品";
                }
                else
                {
                    text = "Chemistry, Textile, Food";
                }
                break;
            // Example: ShowJob(12) on an English device sets text to "IT, Information
            // Communication" and jobIndex to 12; a following SendJob returns "IT·정보통신·웹".
            case 12:
                if (systemLanguage.Equals(SystemLanguage.Korean))
                {
                    text = "IT·정보통신·웹";
                }
                else if (systemLanguage.Equals(SystemLanguage.English))
                {
                    text = "IT, Information Communication";
                }
                else if (systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                {
                    text = "IT, 信息沟通";
                }
                else
                {
                    text = "IT, Information Communication";
                }
                break;
            case 13:
                if (systemLanguage.Equals(SystemLanguage.Korean))
                {
                    text = "인쇄·목재·가구·종이·공예·상하수·재활용·농림어업·군인";
                }
                else if (systemLanguage.Equals(SystemLanguage.English))
                {
                    text = "Print, Lumber, Furniture, Paper, Military";
                }
                else if (systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                {
                    text = "打印，木材，家具，纸，军事";
                }
                else
                {
                    text = "Print, Lumber, Furniture, Paper, Military";
                }
                break;
            // 14 is the highest valid index; 15 or more, like the initial -1, falls to default.
            case 14:
                if (systemLanguage.Equals(SystemLanguage.Korean))
                {
                    text = "생산직·단순노무·경비·청소";
                }
                else if (systemLanguage.Equals(SystemLanguage.English))
                {
                    text = "Production";
                }
                else if (systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                {
                    text = "生产";
                }
                else
                {
                    text = "Production";
                }
                break;
            // Only logs; text stays empty and jobIndex keeps the invalid value stored above.
            default:
                Debug.Log("error");
                break;
        }

        // Only Home-Scene writes the label here. In Start-Scene, JobItemDetail has already copied
        // the clicked item's own text onto the label before calling this method.
        if (SceneManager.GetActiveScene().name.Equals("Start-Scene"))
        {
            
        }
        else if (SceneManager.GetActiveScene().name.Equals("Home-Scene"))
        {
            // Expects a direct child named Job_ButtonText with a Text component. FindChild returns
            // null when no such child exists, and the chained calls then throw.
            transform.FindChild("Job_ButtonText").GetComponent<Text>().text = text;
        }
    }

    // 고른 직업을 보낸다..
    public string SendJob()
    {
        // Returns the Korean category string whatever the device language, so the value saved by
        // callers does not depend on which label was shown.
        string text = string.Empty;
        // jobIndex must already be set by SetJob or ShowJob; with the initial -1 this falls to the
        // default case.
        switch (jobIndex)
        {
            case 0:
                // Each string here is the exact key that SetJob tests with Contains, so changing
                // one breaks the round trip from SendJob back through SetJob.
                text = "관리자, 공학기술자(엔지니어)";
                break;
            case 1:
                text = "경영·사무·금융·보험";
                break;
            case 2:
                text = "교육·연구·법률";
                break;
            case 3:
                text = "의료·보건·사회복지";
                break;
            case 4:
                text = "문화·예술·신문방송·디자인·캐드";
                break;
            case 5:
                text = "영업·판매·TM·고객상담";
                break;
            case 6:
                text = "미용·여행·숙박·오락·스포츠·음식·경비청소";
                break;
            case 7:
                text = "무역·물류·운전·운송";
                break;
            case 8:
                text = "건설·건축·토목·환경·에너지·산업안전";
                break;
            case 9:
                text = "기계·금속·재료";
                break;
            case 10:
                text = "전기·전자";
                break;
            case 11:
                text = "화학·섬유·식품";
                break;
            case 12:
                text = "IT·정보통신·웹";
                break;
            case 13:
                text = "인쇄·목재·가구·종이·공예·상하수·재활용·농림어업·군인";
                break;
            case 14:
                text = "생산직·단순노무·경비·청소";
                break;
            default:
                Debug.Log("error");
                break;
        }
        // Empty when no valid index is stored. In Start-Scene, JobItemDetail saves this result
        // into personalInfoContainer.job.
        return text;
    }
}
