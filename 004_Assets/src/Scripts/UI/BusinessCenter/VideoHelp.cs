/*
 * Native code passes the path of a chosen homework video to onVideo, which uploads it for the
 * current class's course and tells the video window whether the upload worked.
 */
using WelvaBex.Managers.Time;
using UnityEngine;

/// <summary>
/// 接收相机/相册选好的作业视频(原生层SendMessage到"video"物体), 上传后告知作业界面
/// </summary>
public class VideoHelp : MonoBehaviour
{
    public ClassVideoWindow videoWindows;

    private void onVideo(string path)
    {
        var client = KidsGame.Client.Current;
        // ClassId counts from 1 while courseList is zero-based, so class 1 uses courseList[0].
        var course = client.courseList[ConfigMgr.Current.ClassId - 1];
        client.uploadVideo(client.FindOrNewProgressId(course.progressId, course.courseId), path);
        if (client.rspStatus == 0)
        {
            videoWindows.SetSendVideo(false);
            videoWindows.SetInfo("作业已上传, 等老师点评吧");
        }
        else
        {
            videoWindows.SetInfo("上传失败, 请再试一次");
        }
    }
}
