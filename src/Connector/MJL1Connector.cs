/*
 * Starts the game client for the chosen server, but only after two checks, each of which shows a
 * message box and returns on failure. The first needs server information in the shared
 * Communicator, and the second needs an address with both host and port. The client executable and
 * its folder both come from that server information's Linbin.
 */
using System;
using System.Diagnostics;

using CyleDor.MJCommons;
using CyleDor.MJFileInfo;

namespace CyleDor.Connector
{
    /// <summary>
    /// Starts the game client in the game folder and hands it the chosen server.
    /// </summary>
    public class MJL1Connector
    {
        private MJIPv4 mAddress = null;

        public MJIPv4 Address
        {
            get { return mAddress; }
            set { mAddress = value; }
        }

        /// <summary>
        /// The client is given the address and the port as its two arguments.
        /// </summary>
        public void run()
        {
            MJServerInfo svrInfo = Communicator.getInstance().ServerInformation;
            // This check runs first, so when both server information and address are missing, only
            // the not-initialized message appears.
            if (svrInfo == null)
            {
                MJCommons.MJLogView.MJLMessageBox.show(MesssagingBox.message[MesssagingBox.MM_CONNECT_NOT_INITIALIZE]);
                return;
            }
            if (Address == null || string.IsNullOrEmpty(Address.Address) || string.IsNullOrEmpty(Address.Port))
            {
                MJCommons.MJLogView.MJLMessageBox.show(MesssagingBox.message[MesssagingBox.MM_CONNECT_INVALIDDATA]);
                return;
            }

            MJLinbin linbin = svrInfo.Linbin;
            try
            {
                using (Process process = Process.Start(new ProcessStartInfo()
                {
                    FileName = linbin.getTotalPath(),
                    Arguments = string.Format("{0} {1}", Address.Address, Address.Port),
                    WorkingDirectory = linbin.getPath(),
                    UseShellExecute = false
                }))
                {
                }
            }
            catch (Exception)
            {
                // Any failure to start the process, such as a missing or non-executable file, ends
                // here with one message and nothing rethrown.
                MJCommons.MJLogView.MJLMessageBox.show(MesssagingBox.message[MesssagingBox.MM_LINBIN_FAIL]);
            }
        }
    }
}
