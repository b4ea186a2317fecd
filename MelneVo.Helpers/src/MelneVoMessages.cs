/*
 * Integer result codes: Msg_OK is zero and the IMP_ codes run from 100 to 103.
 */
namespace MelneVo.Helpers
{
    public class MelneVoMessages
    {
        public const int Msg_OK = 0;
        public const int IMP_ZipError = 100;
        public const int IMP_ValidError = 101;
        public const int IMP_GetConfigError = 102;
        public const int IMP_SettingWriteError = 103;
    }
}
