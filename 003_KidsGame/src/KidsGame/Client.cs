/*
 * Wraps the game's backend. Each public method sends one blocking POST to url plus a module/action
 * path and copies the parsed reply into a public field that the UI reads. Post builds a
 * URL-encoded form through Fields, which adds playerId and token once authInfo holds a playerId.
 * Send posts the form, parses the JSON into the reply type and records its status in rspStatus. A
 * login method has to run first, because SetAuth is what fills authInfo for the calls that follow.
 * Any transport, HTTP or parse error becomes a reply with status -1, so callers check status or
 * rspStatus instead of catching.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace KidsGame
{
    /// <summary>
    /// 后台客户端: 每个接口一次同步HTTP请求(POST 地址/模块/动作, 表单字段), 结果存进各字段供界面读取
    /// </summary>
    public class Client
    {
        // 后台地址(设置): serverIp为true用测试服, 否则用正式服; 地址不带协议时按isHttps补
        public static string TestServer = "http://127.0.0.1:8080";
        public static string Server = "http://127.0.0.1:8080";

        /// <summary>
        /// Set by every constructor call, so it holds the client created most recently.
        /// </summary>
        public static Client Current { get; private set; }

        /// <summary>
        /// Two shared clients: form requests give up after 10 seconds, while the multipart uploads
        /// that Send routes here get 5 minutes.
        /// </summary>
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        static readonly HttpClient uploadHttp = new HttpClient { Timeout = TimeSpan.FromMinutes(5) };

        readonly string url;

        /// <summary>
        /// Status of the last reply handled by Send, or -1 when the request or the parsing threw.
        /// </summary>
        public int rspStatus;
        public AuthInfo authInfo = new AuthInfo();
        public PlayerInfo playerInfo = new PlayerInfo();
        public AffiliationInfo affiliationInfo = new AffiliationInfo();
        public TeacherInfo teacherInfo = new TeacherInfo();
        public List<KidBages> badges = new List<KidBages>();
        public List<PackageInfo> packageList = new List<PackageInfo>();
        public List<CourseInfo> courseList = new List<CourseInfo>();
        public List<VideoInfo> videoList = new List<VideoInfo>();
        public List<VideoInfo> audioList = new List<VideoInfo>();
        public List<MusicInfo> musicList = new List<MusicInfo>();
        public List<MailInfo> mailInfoList = new List<MailInfo>();

        public Client(bool serverIp, bool isHttps)
        {
            var host = (serverIp ? TestServer : Server).TrimEnd('/');
            url = host.Contains("://") ? host : (isHttps ? "https://" : "http://") + host;
            Current = this;
        }

        // 登录后每个请求带上playerId和token
        Dictionary<string, string> Fields(object[] fields)
        {
            var form = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(authInfo.playerId))
            {
                form["playerId"] = authInfo.playerId;
                form["token"] = authInfo.token ?? "";
            }
            // Reads fields as key, value pairs. A trailing key with no value is dropped, and a
            // null value becomes "". A later pair with the same key overwrites an earlier one,
            // including playerId or token. Example: ("page", 2, "id") sends only page=2.
            for (int i = 0; i + 1 < fields.Length; i += 2)
            {
                form[fields[i].ToString()] = fields[i + 1] == null ? "" : fields[i + 1].ToString();
            }
            return form;
        }

        T Post<T>(string path, params object[] fields) where T : BaseRsp, new()
        {
            return Send<T>(path, new FormUrlEncodedContent(Fields(fields)));
        }

        // 请求失败时status为-1
        T Send<T>(string path, HttpContent content) where T : BaseRsp, new()
        {
            T rsp;
            try
            {
                // .Result blocks the calling thread until the reply arrives or the chosen client's
                // timeout runs out.
                var res = (content is MultipartFormDataContent ? uploadHttp : http).PostAsync(url + path, content).Result;
                // A non-2xx status throws here and so ends up as status -1 in the catch below.
                res.EnsureSuccessStatusCode();
                rsp = JsonHelper<T>.fromJson(res.Content.ReadAsStringAsync().Result);
            }
            catch (Exception e)
            {
                Cafe.Log.Error("KidsGame {0}: {1}", path, e.GetBaseException().Message);
                // GetBaseException unwraps the AggregateException thrown by .Result, so the
                // message is the underlying network or parse error.
                rsp = new T { status = -1, message = e.GetBaseException().Message };
            }
            rspStatus = rsp.status;
            return rsp;
        }

        void SetAuth(List<AuthInfo> data)
        {
            // A missing or empty data list leaves the current authInfo untouched, so a failed
            // login keeps the previous login.
            if (data != null && data.Count > 0)
            {
                authInfo = data[0];
            }
        }

        public void checkLogin(string uuid)
        {
            SetAuth(Post<CheckLoginRsp>("/login/checkLogin", "uuid", uuid).data);
        }

        public void Login(string uuid, string phone, string code)
        {
            SetAuth(Post<LoginRsp>("/login/login", "uuid", uuid, "phone", phone, "code", code).data);
        }

        // 微信授权码换登录信息
        public bool auth(string code)
        {
            var rsp = Post<WXAuthRsp>("/login/auth", "code", code);
            SetAuth(rsp.data);
            return rsp.status == 0;
        }

        public void bindPhone(string phone, string code, string key)
        {
            Post<BindPhoneRsp>("/login/bindPhone", "phone", phone, "code", code, "key", key);
        }

        public void sendSMS(string phone)
        {
            Post<SendSMSRsp>("/login/sendSMS", "phone", phone);
        }

        public void loginOut()
        {
            Post<LoginOutRsp>("/login/loginOut");
            // Cleared after the request, so the logout call itself still carries playerId and
            // token. It is cleared whether or not the server accepted the logout.
            authInfo = new AuthInfo();
        }

        public void lobby()
        {
            var rsp = Post<LobbyRsp>("/lobby/info");
            rsp.PatchToPlayerInfo(playerInfo);
            if (rsp.data != null && rsp.data.affiliation != null)
            {
                affiliationInfo = rsp.data.affiliation;
            }
        }

        public void lobbyCourse()
        {
            // Missing data, which includes a failed request, becomes an empty list, so the field
            // is not left null. The other list methods below follow the same pattern.
            packageList = Post<LobbyCourseRsp>("/lobby/course").data ?? new List<PackageInfo>();
        }

        public void playerUpdate(PlayerUpdateInfo info)
        {
            Post<PlayerUpdateRsp>("/player/update", "nickName", info.nickName, "roleId", info.roleId, "avatar", info.avatar);
        }

        public void playerCenter(string studentId, string classId, string organizationId)
        {
            var rsp = Post<PlayerCenterRsp>("/player/center", "studentId", studentId, "classId", classId, "organizationId", organizationId);
            rsp.PatchToPlayerInfo(playerInfo);
            // When data is absent, for example after a failure, teacherInfo and badges keep their
            // previous values.
            if (rsp.data != null)
            {
                teacherInfo = rsp.data.teacher ?? new TeacherInfo();
                badges = rsp.data.bages ?? new List<KidBages>();
            }
        }

        // 课程包下各课的进度
        public void progressShow(string packageId)
        {
            courseList = Post<ProgressShowRsp>("/progress/show", "packageId", packageId).data ?? new List<CourseInfo>();
        }

        // 提交一课的得分, progressId为空时新建进度; 返回进度ID
        public string progressUpdate(string progressId, string courseId, int completeStatus, int point1, int point2, int point3)
        {
            var rsp = Post<ProgressUpdateRsp>("/progress/update", "progressId", progressId, "courseId", courseId,
                "completeStatus", completeStatus, "point1", point1, "point2", point2, "point3", point3);
            // Falls back to the progressId passed in when the reply has no data. A failed update
            // of an existing progress therefore returns its old id, and a failed creation returns
            // "".
            return rsp.data != null && rsp.data.Count > 0 ? rsp.data[0].progressId : progressId;
        }

        public string FindOrNewProgressId(string progressId, string courseId)
        {
            if (!string.IsNullOrEmpty(progressId))
            {
                return progressId;
            }
            // Creates a progress with completeStatus and all points set to zero, then stores its
            // id on the matching course cached by progressShow. If creation fails, the course gets
            // "" and the next call tries again.
            var id = progressUpdate("", courseId, 0, 0, 0, 0);
            var course = courseList.Find(x => x.courseId == courseId);
            if (course != null)
            {
                course.progressId = id;
            }
            return id;
        }

        // 一课的作业视频
        public void progressVideos(int page, string progressId)
        {
            videoList = Post<ProgressVideosRsp>("/progress/videos", "page", page, "progressId", progressId).data ?? new List<VideoInfo>();
        }

        // 上传录好的作业视频(表单文件字段video)
        public void uploadVideo(string progressId, string file)
        {
            var content = new MultipartFormDataContent();
            // Fields puts playerId and token ahead of progressId, and each one is sent as a plain
            // string part next to the file.
            foreach (var pair in Fields(new object[] { "progressId", progressId }))
            {
                content.Add(new StringContent(pair.Value), pair.Key);
            }
            // The whole file is read into memory first. A read error throws here, before Send, so
            // it is not turned into status -1.
            content.Add(new ByteArrayContent(File.ReadAllBytes(file)), "video", Path.GetFileName(file));
            Send<UploadVideoRsp>("/video/upload", content);
        }

        // 老师对视频的点评(文字/语音)
        public void videoComments(string videoId)
        {
            audioList = Post<VideoCommentsRsp>("/video/comments", "videoId", videoId).data ?? new List<VideoInfo>();
        }

        public void courseMusic(string courseId)
        {
            musicList = Post<CourseMusicRsp>("/course/music", "courseId", courseId).data ?? new List<MusicInfo>();
        }

        public void mailList(string studentId, int page)
        {
            Post<MailListRsp>("/mail/list", "studentId", studentId, "page", page).PatchToMailInfoList(mailInfoList);
        }

        public void mailRewardList(string studentId)
        {
            Post<MailListRsp>("/mail/rewardList", "studentId", studentId).PatchToMailInfoList(mailInfoList);
        }

        public void receiveMailReward(string mailId)
        {
            Post<BaseRsp>("/mail/receiveReward", "mailId", mailId);
        }

        public void mailDel(string mailId)
        {
            // The local list is trimmed only after the server reports status 0, so a failed delete
            // leaves mailInfoList unchanged.
            if (Post<BaseRsp>("/mail/del", "mailId", mailId).status == 0)
            {
                mailInfoList.RemoveAll(x => x.mailId == mailId);
            }
        }

        // 看过老师点评的作业视频, 领作业奖励
        public void homeWorkReward(string mailId)
        {
            Post<BaseRsp>("/mail/homeworkReward", "mailId", mailId);
        }
    }
}
