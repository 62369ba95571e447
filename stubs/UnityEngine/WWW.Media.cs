// Stand-in for UnityEngine.WWW's media getters: a blank texture (PNG size read) or clip (WAV length read) from the download.
namespace UnityEngine
{
    public partial class WWW
    {
        public Texture2D texture
        {
            get
            {
                var b = bytes;
                bool png = b != null && b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
                return png ? new Texture2D(Int(b, 16), Int(b, 20)) { name = url } : new Texture2D(8, 8) { name = url };
            }
        }

        static int Int(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }

        // a WAV lasts its data's size over its byte rate (the plain 44-byte header); other clips last 0 s
        public AudioClip GetAudioClip()
        {
            var b = bytes;
            bool wav = b != null && b.Length >= 44 && b[0] == 'R' && b[8] == 'W';
            return new AudioClip { name = url, length = wav ? System.BitConverter.ToInt32(b, 40) / (float)System.BitConverter.ToInt32(b, 28) : 0f };
        }
    }
}
