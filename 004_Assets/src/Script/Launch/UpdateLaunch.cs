/*
 * Shows a loading background, then brings the local asset bundles up to date before the game
 * continues. On first launch, a zip shipped in streaming assets is extracted and a PlayerPrefs
 * flag is set to 99. Later launches go straight to the patch check. That check reads the local
 * version from the last line of PahtList.txt in persistent data and fetches the server's
 * PahtList.txt and Dlc.txt. getPathList turns them into the zip names to fetch. Downloads and
 * extraction overlap: the download coroutine appends bytes to byteList while Unzip drains it from
 * the front, with isDownlaod and isUnzip coordinating the two.
 */
using Cafe.Core;
using WelvaBex.Base;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace WelvaBex
{

    public class UpdateLaunch : MonoBehaviour
    {

        //补丁服务器地址 (场景里设置)
        public string PatchUrl = "http://patch.example/patch/game/";
        GameObject background;
        /// <summary>
        /// Queue of downloaded zip bytes. The download coroutines add at the end and Unzip removes
        /// from index 0, so zips are extracted in the order they were fetched.
        /// </summary>
        public List<byte[]> byteList = new List<byte[]>();
        /// <summary>
        /// While isDownlaod is true, Unzip waits on an empty queue instead of stopping. isUnzip
        /// keeps the Unzip loop alive, and Unzip clears it once the queue is empty and downloads
        /// are finished.
        /// </summary>
        bool isDownlaod, isUnzip;
        Text messageText;

        void Start()
        {
            BuildScene();
        }

        private void BuildScene()
        {
            background = Instantiate(Resources.Load("UpdateScene/background")) as GameObject;
            FunctionExtra.AddChildAndReset(transform, background);
            // Takes the first Text under the background, which shows every status message. This
            // must be set before checkType runs, because LoadZip writes to it at once.
            messageText = background.GetComponentInChildren<Text>();

            checkType();
        }

        private void checkType()
        {
            // A missing key reads as 0, so any value other than 99 means the bundled zip has not
            // been extracted yet.
            if (PlayerPrefs.GetInt("isUnzip") != 99)
            {
                LoadZip("localBundle.zip");
            }
            else
            {
                StartCoroutine(LoadPathWithDLC());
            }
        }

        public void LoadZip(string str)
        {

            string url = Utility.streamingAssetsPath + "/"+str;
            messageText.text = "开始解压："+url;
            StartCoroutine(Wait_LoadDown("1001",url));

        }

        IEnumerator Wait_LoadDown(string ZipID, string url)
        {
            Debug.Log(url);
            WWW www = new WWW(url);
            while (!www.isDone)
            {
                // Progress is shown modulo 100, so for example 0.456 shows as 45, and a progress
                // of exactly 1.0 shows as 0.
                messageText.text = ((int)(www.progress * 100) % 100).ToString() + "%";
                yield return new WaitForEndOfFrame();
            }
            yield return www;

            if (www.isDone)
            {
                if (www.error == null)
                {
                    messageText.text = "下载成功";
                    yield return new WaitForEndOfFrame();
                    // The flag is set only after extraction and manifest loading, so a failed
                    // download leaves it unset and the next launch retries. On error only a log is
                    // written and the patch check does not start.
                    ZipUtil.SaveZip(ZipID, www.bytes, string.Empty);
                    AssetBundleFrameWork.AssetBundleManager.Instance.loadManifest();
                    PlayerPrefs.SetInt("isUnzip", 99);
                    StartCoroutine(LoadPathWithDLC());
                }
                else
                {
                    Debug.Log(www.error);
                }
            }
        }

        /// <summary>
        /// Fetches SupportList.txt and Dlc.txt. If the local version appears as an exact line in
        /// Dlc.txt, it downloads Patch/&lt;version&gt;.zip, extracts it into persistent data and
        /// then removes the files named in deleteList.txt.
        /// </summary>
        IEnumerator LoadPathWithPatch() {
            string myPatch = GetMyversion();
            WWW www;
            www = new WWW(PatchUrl + "Patch/SupportList.txt");
            yield return www;
            if (www.isDone)
            {
                if (www.error == null)
                {
                    string list = www.GetNoBomText();
                    string[] line = list.Split(Environment.NewLine.ToCharArray());
                    // This tests the character count of the text, not the number of lines, so any
                    // body longer than one character passes.
                    if (list.Length > 1)
                    {
                        www = new WWW(PatchUrl + "Dlc.txt");
                        yield return www;
                        if (www.isDone && www.error == null)
                        {
                            string SupportList = www.GetNoBomText();
                           
                            if (CheckCanUpdate(myPatch, SupportList))
                            {                               
                                www = new WWW(PatchUrl + "Patch/" + myPatch + ".zip");
                                yield return www;
                                if (www.isDone && www.error==null)
                                {
                                    ZipUtil.SaveZip(Application.persistentDataPath, www.bytes, string.Empty);
                                    DeleteOldFile();
                                }
                            }
                        }
                    }
                }
                else
                {
                    messageText.text = www.error;
                }
            }
        }

        IEnumerator LoadPath()
        {
            // There is no try/catch here, so ReadAllLines throws if PahtList.txt does not exist
            // yet.
            string[] localPatch = File.ReadAllLines(Application.persistentDataPath + "/PahtList.txt");
            if (localPatch.Length > 0)
            {
                WWW www = new WWW(PatchUrl + "PahtList.txt");
                yield return www;

                if (www.isDone)
                {
                    if (www.error == null)
                    {
                        string list = www.GetNoBomText();
                        string[] line = list.Split(Environment.NewLine.ToCharArray());
                        if (list.Length > 1)
                        {
                            line = list.Split(Environment.NewLine.ToCharArray());
                            List<string> updateList = getPathList(localPatch, line);
            
                            // Unzip starts before the first download finishes. Because isDownlaod
                            // is already true, it waits on the empty queue rather than exiting.
                            if (updateList.Count > 0)
                            {
                                isDownlaod = true;
                                isUnzip = true;
                                StartCoroutine(Unzip());
                            }
                            // Zips download one at a time in list order. On the first error the
                            // loop breaks, and everything after the failed patch is skipped. Bytes
                            // already queued are still extracted once isDownlaod turns false.
                            foreach (string update in updateList) {
                                www = new WWW(PatchUrl + "PathList/" + update + ".zip");
                                yield return www; 
                                if (www.isDone) {
                                    if (www.error == null)
                                    {
                                        yield return new WaitForEndOfFrame();
                                        byteList.Add(www.bytes);
                                    }
                                    else
                                    {
                                        Debug.Log(www.error);
                                        break;
                                    }
                                }
                            }
                            isDownlaod = false;
                        }
                    }
                    else
                    {
                        messageText.text = www.error;
                    }
                }
            }
        }

        /// <summary>
        /// For each name in deleteList.txt, deletes both the bundle file and its .manifest under
        /// AssetBundle/ if they exist. ReadAllLines throws if deleteList.txt is missing.
        /// </summary>
        public static void DeleteOldFile()
        {
            string[] deleteList = File.ReadAllLines(Application.persistentDataPath + "/deleteList.txt");
            foreach (string line in deleteList)
            {

                if (File.Exists(Application.persistentDataPath + "/AssetBundle/" + line))
                {
                    File.Delete(Application.persistentDataPath + "/AssetBundle/" + line);
                }
                if (File.Exists(Application.persistentDataPath + "/AssetBundle/" + line + ".manifest"))
                {
                    File.Delete(Application.persistentDataPath + "/AssetBundle/" + line + ".manifest");
                }
            }
        }


        IEnumerator LoadPathWithDLC()
        {
            // A one-element array lets getPathList read the local version as "the last element".
            // An empty version means no PahtList.txt was found, and nothing is requested.
            string[] localPatch = { GetMyversion() };
            if (localPatch[0].Length > 0)
            {
                WWW www = new WWW(PatchUrl + "PahtList.txt");
                yield return www;

                if (www.isDone)
                {
                    if (www.error == null)
                    {
                        string list = www.GetNoBomText();
                        // Splitting on the individual characters of NewLine leaves empty entries
                        // between a CR and an LF. getPathList skips those by ignoring lines of
                        // length 1 or less.
                        string[] line = list.Split(Environment.NewLine.ToCharArray());
                        if (list.Length > 1)
                        {
                            www = new WWW(PatchUrl + "Dlc.txt");
                            yield return www;
                            if (www.isDone && www.error == null)
                            {


                                list = www.GetNoBomText();
                                string[] dlc = list.Split(Environment.NewLine.ToCharArray());
                                if (dlc.Length > 1)
                                {

                                    // Value 0 marks a zip under PathList/ and value 1 a zip under
                                    // Dlc/, which picks the folder in the download loop below.
                                    Dictionary<string, int> updateList = getPathList(localPatch, line, dlc);
            
                                    if (updateList.Count > 0)
                                    {
                                        isDownlaod = true;
                                        isUnzip = true;
                                        StartCoroutine(Unzip());
                                    }

                                    foreach (KeyValuePair<string, int> update in updateList)
                                    {
                                        if (update.Value == 0)
                                        {
                                            www = new WWW(PatchUrl + "PathList/" + update.Key + ".zip");
                                        }
                                        else
                                        {
                                            www = new WWW(PatchUrl + "Dlc/" + update.Key + ".zip");
                                        }

                                        yield return www;
                                        if (www.isDone)
                                        {
                                            if (www.error == null)
                                            {
                                                yield return new WaitForEndOfFrame();
                                                byteList.Add(www.bytes);
                                            }
                                            else
                                            {
                                                Debug.Log(www.error);
                                                break;
                                            }
                                        }
                                    }
                                    isDownlaod = false;
                                }
                            }

                        }
                    }
                    else
                    {
                        messageText.text = www.error;
                    }
                }
            }
        }

        /// <summary>
        /// Each loop pass extracts one queued zip without yielding, so a backlog is extracted
        /// within a single frame. The coroutine yields a fixed update only when the queue is empty
        /// and downloads are still running.
        /// </summary>
        IEnumerator Unzip() {
            while (isUnzip)
            {
                if (byteList.Count > 0)
                {
                    byte[] updateZip = byteList[0];
                    ZipUtil.SaveZip(Application.persistentDataPath, updateZip, string.Empty);
                    byteList.RemoveAt(0);
                }
                else {
                    if (isDownlaod)
                    {
                        yield return new WaitForFixedUpdate();
                    }
                    else
                    {
                        isUnzip = false;
                    }
                }
            }
            yield return null;
        }


        /// <summary>
        /// Returns every line after the first one equal to the local version. For example, PathList
        /// [v1, v2, v3, v4] with local v2 gives [v3, v4]. If the version is not found, the result
        /// is empty.
        /// </summary>
        public List<string> getPathList(string[] localPath, string[] PathList)
        {
            string myVersion = localPath[localPath.Length - 1];
            List<string> downloadList = new List<string>();
            bool isHave = false;
            foreach (string line in PathList)
            {
                if (line.Length <= 1)
                {
                    continue;
                }
                if (isHave)
                {
                    downloadList.Add(line);
                }
                else {
                    if (line == myVersion)
                    {
                        isHave = true;
                    }
                }
            }
            return downloadList;
        }

        /// <summary>
        /// Works in three passes, and myVersion follows the last name added. Pass 1 walks PathList
        /// after the local version and stops right after adding a name that is also in DlcList.
        /// Pass 2 walks DlcList after that name. Pass 3 resumes PathList after DlcList's last name.
        /// For example, PathList [v1, v2, v3, v4], DlcList [v2, d1, v3] and local v1 give v2:0,
        /// d1:1, v3:1, v4:0.
        /// </summary>
        public Dictionary<string, int> getPathList(string[] localPath, string[] PathList, string[] DlcList)
        {
            string myVersion = localPath[localPath.Length - 1];
            Dictionary<string, int> downloadList = new Dictionary<string, int>();
            bool isHave = false;
            foreach (string line in PathList)
            {
                if (line.Length <= 1)
                {
                    continue;
                }
                if (isHave)
                {
                    // Dictionary.Add throws if a name is collected twice, such as a name found in
                    // both passes over PathList.
                    downloadList.Add(line, 0);                 
                    myVersion = line;

                    if (DlcList.Contains(line))
                    {
                        break;
                    }
                   
                }
                else
                {
                    if (line == myVersion)
                    {
                        isHave = true;
                    }
                }
            }
            isHave = false;
            // If pass 1 found nothing, myVersion is still the local version, so this pass searches
            // DlcList for the local version itself.
            foreach (string line in DlcList)
            {
                if (line.Length <= 1)
                {
                    continue;
                }
                if (isHave)
                {
                    downloadList.Add(line, 1);
                    myVersion = line;                  
                }
                else
                {
                    if (line == myVersion)
                    {
                        isHave = true;
                    }
                }
            }
            isHave = false;
            foreach (string line in PathList)
            {
                if (line.Length <= 1)
                {
                    continue;
                }
                if (isHave)
                {
                    downloadList.Add(line, 0);
                    myVersion = line;
                }
                else
                {
                    if (line == myVersion)
                    {
                        isHave = true;
                    }
                }
            }
  
            return downloadList;
        }

        /// <summary>
        /// Returns the last line of PahtList.txt. A missing or empty file, or any read error,
        /// returns an empty string, and an exception is written to the console.
        /// </summary>
        public static string GetMyversion() 
        {
            try
            {
                string[] localPath = File.ReadAllLines(Application.persistentDataPath + "/PahtList.txt");
                if(localPath.Length>0)
                {
                    return localPath[localPath.Length-1];
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            return string.Empty;
        }
       
        /// <summary>
        /// Matches whole lines exactly, so surrounding spaces or a version that is only a substring
        /// of a line does not count.
        /// </summary>
        public bool CheckCanUpdate(string myPatch, string patchList) {
            string[] line = patchList.Split(System.Environment.NewLine.ToCharArray());
            foreach (string it in line)
            {
                if (it == myPatch)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
