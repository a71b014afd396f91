// Stand-in for ThoughtWorks.QRCode (QRCodeEncoder with mode, error correction, scale, version and
// colours, and Encode to a Bitmap). The code is built and drawn by the QRCoder package. QRCoder picks the
// data mode itself; BYTE and its choice read back as the same text.
using System.Drawing;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;
        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;
        public int QRCodeScale { get; set; } = 4;
        public int QRCodeVersion { get; set; } = 7;
        public Color QRCodeForegroundColor { get; set; } = Color.Black;
        public Color QRCodeBackgroundColor { get; set; } = Color.White;

        /// <summary>One module is QRCodeScale pixels; like ThoughtWorks, no quiet zone is drawn around the code.</summary>
        public Bitmap Encode(string content)
        {
            var level = (QRCodeGenerator.ECCLevel)System.Enum.Parse(typeof(QRCodeGenerator.ECCLevel), QRCodeErrorCorrect.ToString());
            using (var generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content, level, false, false, QRCodeGenerator.EciMode.Default, QRCodeVersion))
            using (var code = new QRCoder.QRCode(data))
            {
                return code.GetGraphic(QRCodeScale, QRCodeForegroundColor, QRCodeBackgroundColor, false);
            }
        }
    }
}
