/*
 * Maps JSON responses from the game's backend onto plain model objects and merges some of them
 * into state the client already holds. JsonHelper<T>.fromJson fills a new T one public property at
 * a time through reflection, and a JsonAt attribute on a property makes its lookup start inside a
 * nested object instead of at the root. The response classes inherit the common status fields of
 * BaseRsp and mostly carry their payload in a data property, either a list or a nested Data class.
 * LobbyRsp, PlayerCenterRsp and MailListRsp have Patch methods that copy parsed values onto
 * objects the caller passes in, so existing player or mail objects are updated in place rather
 * than replaced.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace KidsGame
{
    // 用于标记Json属性的来源
    // "JsonAt="data""，标记的属性从Json某个前缀下获取值，前缀以'/'分隔
    [AttributeUsage(AttributeTargets.Property)]
    public class JsonAt : Attribute
    {
        public string Context { get; set; }
        /// <summary>
        /// The path is stored exactly as given; fromJson ignores its empty segments, so leading,
        /// trailing or doubled slashes are harmless.
        /// </summary>
        public JsonAt(string Context)
        {
            this.Context = Context;
        }
    }

    /// <summary>
    /// T needs a public parameterless constructor because fromJson starts from new T() and only
    /// assigns properties afterwards.
    /// </summary>
    public class JsonHelper<T> where T : class, new()
    {
        /// <summary>
        /// For each public property, reads the value at the property's name, optionally below the
        /// JsonAt path, and assigns it. Malformed JSON makes the parse throw. The result is a new
        /// object whose properties are filled independently of one another.
        /// </summary>
        public static T fromJson(string json)
        {
            T t = new T();
            Type type = typeof(T);
            System.Reflection.PropertyInfo[] pros = type.GetProperties();
            foreach (System.Reflection.PropertyInfo pro in pros)
            {
                // The JSON is parsed again for every property so that each path walk starts from
                // the root; descending for one property never carries over to the next.
                var temp = JsonMapper.ToObject(json);
                var key = pro.Name;

                if (pro.IsDefined(typeof(JsonAt), false))
                {
                    // Only one JsonAt can sit on a property, since AttributeUsage leaves
                    // AllowMultiple at its default of false.
                    var at = ((pro.GetCustomAttributes(typeof(JsonAt), false))[0] as JsonAt);
                    var c = at.Context;
                    var builds = c.Split('/');
                    for(int i = 0;i < builds.Length; i++)
                    {
                        // A segment that is empty or missing at the current level is skipped, and
                        // the walk goes on with the next segment at the same level. For example,
                        // Context "data/info" on {"data":{"name":"x"}} enters data, skips info and
                        // then finds name = "x". With "a/b" where a is absent but b is at the
                        // root, the walk enters b.
                        if(builds[i].Length > 0 && temp.Keys.Contains(builds[i]))
                        {
                            temp = temp[builds[i]];
                        }
                    }
                }
                // The property name is the JSON key and must match it exactly, case included.
                if (temp.Keys.Contains(key))
                {
                    if(pro.PropertyType.IsArray)
                    {
                        pro.SetValue(t, toArray(temp[key]), null);
                    }
                    else
                    {
                        // A string property takes the node's ToString() text, so a numeric value 5
                        // is stored as "5". Any other type is written back to JSON text and mapped
                        // into the property's type, which lets lists and nested classes be filled
                        // by LitJson.
                        pro.SetValue(t, pro.PropertyType == typeof(string) ? temp[key].ToString() : JsonMapper.ToObject(temp[key].ToJson(), pro.PropertyType), null);
                    }
                }
                else
                {
                    // When the key is absent, string becomes "" and int becomes 0. Every other
                    // type, such as lists, nested classes or uint, keeps the value new T() gave
                    // it.
                    if(pro.PropertyType == typeof(string))
                    {
                        pro.SetValue(t, "", null);
                    }
                    else if(pro.PropertyType == typeof(int))
                    {
                        pro.SetValue(t, 0, null);
                    }
                }
            }
            return t;
        }

        static T[] toArray(JsonData jd)
        {
            return null;
        }
    }

    /// <summary>
    /// 各个业务逻辑对应的模型
    /// </summary>

    public class BaseRsp
    {
        /// <summary>
        /// Common fields inherited by every response class here; they carry no JsonAt, so fromJson
        /// reads them from the top level of the response.
        /// </summary>
        public int status { get; set; }

        public bool synchro { get; set; }

        public string message { get; set; }

        /// <summary>
        /// The property name is used as the JSON key, so the key must be spelled exactly as here.
        /// </summary>
        public uint wolrdTime { get; set; }
    }

    public class WXAuthRsp : BaseRsp
    {
        public List<AuthInfo> data { get; set; }
    }

    public class AuthInfo
    {
        public string playerId { get; set; }
        public string token { get; set; }
        public string bind { get; set; }
        public string uuid { get; set; }
    }


    public class BindPhoneRsp : BaseRsp
    {

    }

    public class CheckLoginRsp : BaseRsp
    {
        public List<AuthInfo> data { get; set; }
    }

    public class LoginRsp : BaseRsp
    {
        public List<AuthInfo> data { get; set; }
    }

    public class LoginOutRsp : BaseRsp
    {
    }

    public class SendSMSRsp : BaseRsp
    {
        public List<SmsInfo> data { get; set; }
    }

    public class SmsInfo
    {
        public string code { get; set; }
        public string expire { get; set; }
    }

    public class LobbyRsp : BaseRsp
    {
        public Data data { get; set; }
        /// <summary>
        /// Copies only nickName, avatar, playerId and roleId from the lobby payload onto an
        /// existing PlayerInfo; all other fields of val stay as they were.
        /// </summary>
        public void PatchToPlayerInfo(PlayerInfo val)
        {
            // If data or its playerInfo is missing, val is left untouched. Otherwise val must not
            // be null.
            if (this.data != null && this.data.playerInfo != null)
            {
                val.nickName = this.data.playerInfo.nickName;
                val.avatar = this.data.playerInfo.avatar;
                val.playerId = this.data.playerInfo.playerId;
                val.roleId = this.data.playerInfo.roleId;
            }
        }
        /// <summary>
        /// Groups the player, course package and affiliation that the lobby response returns
        /// together under data.
        /// </summary>
        public class Data
        {
            public PlayerInfo playerInfo { get; set; }
            public PackageInfo package { get; set; }
            public AffiliationInfo affiliation { get; set; }
        }
    }

    public class PlayerInfo
    {
        public string nickName { get; set; }// 昵称
        public string avatar { get; set; }// 头像
        public string roleId { get; set; }
        public string playerId{ get; set; }
        public string header { get; set; }// 头饰
        public string clothes { get; set; }// 衣服
        public string wings { get; set; }// 翅膀
        public string openId { get; set; }
        public string accountCode { get; set; }
        public string totalStar { get; set; }
        public string courseStar { get; set; }
        public string awardStar { get; set; }
        public string backgroud { get; set; }
        public string createTime { get; set; }
        public string loginTime { get; set; }
    }

    public class PackageInfo
    {
        /// <summary>
        /// 课程包名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 课程包ID
        /// </summary>
        public string packageId { get; set; }
        public string process { get; set; }
        public string packageTotal { get; set; }
        public string completeNum { get; set; }
    }

    public class AffiliationInfo
    {
        public string studentId { get; set; }
        public string classId { get; set; }
        public string schoolId { get; set; }
        public string schoolName { get; set; }
        public string organizationId { get; set; }
    }

    /// <summary>
    /// Element type of PlayerCenterRsp.Data.bages.
    /// </summary>
    public class KidBages
    {
        public string badgeId { get; set; }
        public string resourceId { get; set; }
    }


    public class LobbyCourseRsp : BaseRsp
    {
        public List<PackageInfo> data { get; set; }
    }

    public class LobbyStoryRsp : BaseRsp
    {
        public List<StoryInfo> data { get; set; }
    }

    public class StoryInfo
    {
    }

    public class ProgressShowRsp : BaseRsp
    {
        public List<CourseInfo> data { get; set; }
    }

    public class ProgressUpdateRsp : BaseRsp
    {
        public List<ProgressInfo> data { get; set; }
    }

    public class ProgressInfo
    {
        public string progressId { get; set; }
    }

    /// <summary>
    /// Lookup works by key, so CourseInfo's own properties are all that fromJson fills from its
    /// data object.
    /// </summary>
    public class CourseInfo
    {
        /// <summary>
        /// Through fromJson, every property here is looked up under the top-level "data" object. If
        /// that key is absent, the lookup falls back to the root. Only JsonHelper.fromJson reads
        /// this attribute in this code.
        /// </summary>
        [JsonAt("data")]
        public string courseId { get; set; }
        [JsonAt("data")]
        public string name { get; set; }// 课程名称
        [JsonAt("data")]
        public string point1Type { get; set; }
        [JsonAt("data")]
        public string point2Type { get; set; }
        [JsonAt("data")]
        public string point3Type { get; set; }
        [JsonAt("data")]
        public string packageTypeId { get; set; }
        [JsonAt("data")]
        public string orderFiled { get; set; }
        [JsonAt("data")]
        public string courseType { get; set; }
        [JsonAt("data")]
        public string lockStatus { get; set; }
        [JsonAt("data")]
        public string point1 { get; set; }
        [JsonAt("data")]
        public string point2 { get; set; }
        [JsonAt("data")]
        public string point3 { get; set; }
        [JsonAt("data")]
        public string completeStatus { get; set; }
        [JsonAt("data")]
        public string progressId { get; set; }

    }

    // 对应GetCourseMusic接口

    public class CourseMusicRsp : BaseRsp
    {
        public List<MusicInfo> data { get; set; }
    }

    public class MusicInfo
    {
        public string id { get; set; }// 歌曲ID
        public string musicName { get; set; }// 歌曲名称
        public string musicUrl { get; set; }// 歌曲下载地址
        public string musicDesc { get; set; }// 歌曲描述
    }

    // 对应GetProgressVideos接口

    public class ProgressVideosRsp : BaseRsp
    {
        public List<VideoInfo> data { get; set; }
    }

    public class ProgressVideosByCourseRsp : BaseRsp
    {
        public List<CourseVideoInfo> data { get; set; }
    }

    public class UploadVideoRsp : BaseRsp
    {

    }

    public class CourseVideoInfo
    {
        public string courseId { get; set; }
        public string courseName { get; set; }
        public List<VideoInfo> videoData { get; set; }
        /// <summary>
        /// Starts videoData as an empty list, so it is not null unless deserialization or a caller
        /// assigns null.
        /// </summary>
        public CourseVideoInfo()
        {
            videoData = new List<VideoInfo>();
        }
    }

    public class VideoInfo
    {
        public string videoId { get; set; }// 视频
        public string url { get; set; }// 视频URL
        public string homeworkStatus { get; set; }// 作业状态
        public string time { get; set; }// 视频时长
        public string createTime { get; set; }// 视频录制时间
        public string content { get; set; }// 文件路径
        public string type { get; set; }// client:客户录制 teacher:教师录制
        public string teacherId { get; set; }// 老师ID
    }

    // 对应GetVideoComments接口

    public class VideoCommentsRsp : BaseRsp
    {
        public List<VideoInfo> data { get; set; }
    }

    public class TeacherInfo
    {
        public string teacherId { get; set; }
        public string name { get; set; }
    }

    // 对应GetPlayerCenterPage
    public class PlayerCenterRsp : BaseRsp
    {
        /// <summary>
        /// Teacher, package and badges come under data, while the player record itself arrives
        /// separately in userInfo.
        /// </summary>
        public Data data { get; set; }

        /// <summary>
        /// A sibling of data at the top level of the response, not inside it.
        /// </summary>
        public List<PlayerInfo> userInfo { get; set; }

        /// <summary>
        /// Copies every PlayerInfo field from the first userInfo entry onto val, overwriting what
        /// val held, including with nulls. A null or empty userInfo leaves val unchanged.
        /// </summary>
        public void PatchToPlayerInfo(PlayerInfo val)
        {
            if (this.userInfo != null && this.userInfo.Count > 0)
            {
                // Any entries after the first are ignored.
                var item = this.userInfo[0];
                val.playerId = item.playerId;
                val.nickName = item.nickName;
                val.roleId = item.roleId;
                val.openId = item.openId;
                val.avatar = item.avatar;
                val.accountCode = item.accountCode;
                val.totalStar = item.totalStar;
                val.courseStar = item.courseStar;
                val.awardStar = item.awardStar;
                val.header = item.header;
                val.clothes = item.clothes;
                val.wings = item.wings;
                val.backgroud = item.backgroud;
                val.createTime = item.createTime;
                val.loginTime = item.loginTime;
            }
        }

        public class Data
        {
            public TeacherInfo teacher { get; set; }
            public PackageInfo package { get; set; }
            public List<KidBages> bages { get; set; }
        }
    }

    public class PlayerUpdateRsp : BaseRsp
    {

    }

    public class PlayerUpdateInfo
    {
        public string nickName { get; set; }// 昵称
        public string roleId { get; set; }
        public string avatar { get; set; }// 头像
    }

    // 对应GetMailList返回

    public class MailInfo
    {
        public string mailId { get; set; }// 消息编号
        public string playerId { get; set; }// 接收用户ID
        public string resourceId { get; set; }// 资源ID
        public string fromName { get; set; }// 消息来源
        public string mailType { get; set; }// 消息类型(HOMEWORK,TEACHER,SYSTEM)
        public string content { get; set; }// 消息内容
        public string mailStatus { get; set; }// 消息状态(READED,UNREAD)
        public string homeworkStatus { get; set; }// 作业状态
        public string createTime { get; set; }// 创建时间
        public string videoUrl { get; set; }
        public string courseName { get; set; }
        public string packageName { get; set; }
        public string videoId { get; set; }
        public string resourceType{ get; set; }
        public string resourceName { get; set; }
        public string url { get; set; }
    }

    public class MailListRsp : BaseRsp
    {
        public List<MailInfo> data { get; set; }
        /// <summary>
        /// Merges the received mails into list keyed by mailId. Mails already in list are
        /// overwritten field by field, new ones are appended, and mails absent from the response
        /// are kept. For example, list [A, B] merged with data [B', C] yields [A, B updated from
        /// B', C]. list must not be null whenever data is non-null.
        /// </summary>
        public void PatchToMailInfoList(List<MailInfo> list)
        {
            if (this.data != null)
            {
                foreach (var elem in this.data)
                {
                    // Matches with ==, so two mails whose mailId is null count as the same mail. A
                    // mailId repeated within data updates the entry that the first copy created.
                    var modify = list.Find(x => x.mailId == elem.mailId);
                    if (modify == null)
                    {
                        // A fresh copy is added rather than elem itself, so list never shares
                        // objects with this response.
                        modify = new MailInfo();
                        modify.mailId = elem.mailId;
                        modify.playerId = elem.playerId;
                        modify.resourceId = elem.resourceId;
                        modify.fromName = elem.fromName;
                        modify.mailType = elem.mailType;
                        modify.content = elem.content;
                        modify.mailStatus = elem.mailStatus;
                        modify.homeworkStatus = elem.homeworkStatus;
                        modify.createTime = elem.createTime;
                        modify.videoUrl = elem.videoUrl;
                        modify.courseName = elem.courseName;
                        modify.packageName = elem.packageName;
                        modify.videoId = elem.videoId;
                        modify.url = elem.url;
                        modify.resourceType = elem.resourceType;
                        modify.resourceName = elem.resourceName;
                        // Appended after the existing entries; list order is never sorted here.
                        list.Add(modify);
                    }
                    else
                    {
                        // The existing object is updated in place, so any other holder of that
                        // reference sees the new values.
                        modify.mailId = elem.mailId;
                        modify.playerId = elem.playerId;
                        modify.resourceId = elem.resourceId;
                        modify.fromName = elem.fromName;
                        modify.mailType = elem.mailType;
                        modify.content = elem.content;
                        modify.mailStatus = elem.mailStatus;
                        modify.homeworkStatus = elem.homeworkStatus;
                        modify.createTime = elem.createTime;
                        modify.videoUrl = elem.videoUrl;
                        modify.courseName = elem.courseName;
                        modify.packageName = elem.packageName;
                        modify.videoId = elem.videoId;
                        modify.url = elem.url;
                        modify.resourceType = elem.resourceType;
                        modify.resourceName = elem.resourceName;
                    }
                }
            }
        }
    }
}
