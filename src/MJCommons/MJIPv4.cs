namespace CyleDor.MJCommons
{
    /// <summary>
    /// A server address and port as the server information hands them over, both as text.
    /// </summary>
    public class MJIPv4
    {
        private string address;
        private string port;

        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        public string Port
        {
            get { return port; }
            set { port = value; }
        }
    }
}
