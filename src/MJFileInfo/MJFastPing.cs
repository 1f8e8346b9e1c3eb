/*
 * Describes a fixed installer file name that lives in the launcher executable's directory, which
 * it gets from the base getPath.
 */
namespace CyleDor.MJFileInfo
{
    public class MJFastPing : MJFileInfo
    {
        public MJFastPing()
        {

        }



        public MJFastPing(string u, string v) : base(u, v)
        {

        }



        public override string getFileName()
        {
            return "FastPing_Install.exe";
        }
    }
}
