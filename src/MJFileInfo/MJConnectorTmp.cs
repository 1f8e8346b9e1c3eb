using System.IO;

namespace CyleDor.MJFileInfo
{
    public class MJConnectorTmp : MJFileInfo
    {
        public MJConnectorTmp()
        {

        }



        public MJConnectorTmp(string u, string v) : base(u, v)
        {

        }



        public override string getFileName()
        {
            return string.Format("{0}{1}",
                    Path.GetFileName(SyoO5eEemYdbdwwX9n.FSyDbaPVeZtZW8t4c0.GDw8GNEBU),
                    ".tmp");
        }
    }
}
