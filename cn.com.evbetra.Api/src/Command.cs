/*
 * Ushort command codes, grouped by hex block: the 0x001x values are the login steps, and each
 * later 0x10 block covers one area.
 */
namespace cn.com.evbetra.Api
{
    public enum Command : ushort
    {
        LoginTouch= 0x0010,
        LoginRequestToken = 0x0011,
        LoginVerifyUser = 0x0012,
        LoginVerifyToken = 0x0013,
        LoginRequestPersonal = 0x0014,
        LoginRequestSessionKey = 0x0015,

        User = 0x20,
        Message = 0x30,
        File = 0x40,
        CheckFile = 0x41,
        Method = 0x50,

        Task = 0x60,
        TaskView = 0x61,
        Control = 0x70,

        Client = 0x80,

        /// <summary>
        /// Unknow sits at 0x1000, outside every other block.
        /// </summary>
        Unknow = 0x1000
    }
}
