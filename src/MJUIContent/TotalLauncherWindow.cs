using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using MediaPlayer;
using CyleDor;
using CyleDor.Connector;
using CyleDor.DorbeRio;
using CyleDor.DorbeRio.Controls;
using CyleDor.DorbeRio.Forms;
using CyleDor.MJCommons;
using CyleDor.MJFileInfo;
using CyleDor.MJIO;

namespace CyleDor.MJUIContent {
 [ComVisible(true), PermissionSet(SecurityAction.Demand, Name="FullTrust")] public class TotalLauncherWindow
: CyvaNiaForm {
 private DorbeRioTick currentTick;
 private DorbeRioTick totalTick;
 private DorbeRioButton startButton;
 private DorbeRioButton homeButton;
 private IContainer components;
 private DorbeRioButton closeButton;
 private DorbeRioButton minimizeButton;
 private DorbeRioButton patchButton;
 private DorbeRioButton patchButton2;
 private DorbeRioButton soundButton;
 private DorbeRioButton noticeButton;
 private DorbeRioLabel statusLabel;
 private WebBrowser listBrowser;
 private WebBrowser homeBrowser;
 private bool isReady;
 private int listRetryCount;
 private int serverRetryCount;
 private double tickScale;
 private AutoResetEvent progressEvent;
 private BackgroundWorker currentWorker;
 private DorbeRioButton fastPingButton;
 private DorbeRioButton refreshButton;
 private DorbeRioButton deleteCookieButton;
 private ToolTip toolTip;
 private DorbeRioGIF pictureGif;
 private DorbeRioButton siteButton;
 private MediaPlayer.MediaPlayerClass mediaPlayer;
 public TotalLauncherWindow()
{
InitializeComponent();
initialize();
this.Icon=settings.ico;
}

 [MethodImpl(MethodImplOptions.NoInlining)] protected void setLabelMessage(String
s)
{
if(this.InvokeRequired)
this.Invoke(new Action<string>(applyLabelMessage),s);
else statusLabel.LabelMessage=s;
}

 [MethodImpl(MethodImplOptions.NoInlining)] protected virtual void doProgress(
DoWorkEventHandler handler)
{
BackgroundWorker worker=new BackgroundWorker();
worker.DoWork+=handler;
doProgress(worker);
}

 [MethodImpl(MethodImplOptions.NoInlining)] protected virtual void doProgress(
BackgroundWorker worker)
{
        worker.WorkerReportsProgress = true;
        worker.WorkerSupportsCancellation = true;
        worker.ProgressChanged += onProgressChanged;
        worker.RunWorkerCompleted += onProgressWorkCompleted;
	runProgress(worker);
}

 [MethodImpl(MethodImplOptions.NoInlining)] protected virtual void runProgress(
BackgroundWorker worker)
{
try
{
if(currentWorker!=null)
currentWorker.Dispose();
}
catch(Exception){}
finally
{
currentWorker=worker;
}
currentWorker.RunWorkerAsync();
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onProgressChanged(object sender,
ProgressChangedEventArgs e)
{
try
{
if(e.UserState is PROGRESS_SEPARATE)
{
DorbeRioTick tick=(PROGRESS_SEPARATE)e.UserState==PROGRESS_SEPARATE.CURRENT_PERCENTAGE?currentTick:totalTick;
tick.Width=Convert.ToInt32(e.ProgressPercentage*tickScale);
updateWindow();
}
}
catch(Exception)
{
if(currentWorker!=null)
currentWorker.CancelAsync();
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onProgressWorkCompleted(object sender,
RunWorkerCompletedEventArgs e)
{
if(e.Error!=null||e.Cancelled||(e.Result as onProgressCompleted)==null)
return;
(e.Result as onProgressCompleted)(null);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onPatchCompleted(object sender,
RunWorkerCompletedEventArgs e)
{
if(Communicator.getInstance().ServerInformation.Linbin.isVersion()==CyleDor.MJFileInfo.MJFileInfo.VERSION_STATUS.EQUALS)
{
onConnectReady(null,null);
return;
}
MJCommons.MJLogView.MJLMessageBox.show(MesssagingBox.message[MesssagingBox.MM_CONTROL_NEEDLINBIN]);
isReady=false;
BackgroundWorker worker=new BackgroundWorker();
worker.DoWork+=linbinWork;
worker.WorkerReportsProgress=true;
worker.WorkerSupportsCancellation=true;
worker.ProgressChanged+=onProgressChanged;
worker.RunWorkerCompleted+=onConnectReady;
runProgress(worker);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onConnectReady(object sender,
RunWorkerCompletedEventArgs e)
{
// After linbinWork, only its success (a loadServerPage result) leads on to the servers.
if(e!=null&&(e.Error!=null||!new onProgressCompleted(loadServerPage).Equals(e.Result)))
return;
using(SelectWindow selectWindow=new SelectWindow())
{
selectWindow.ShowDialog();
if(selectWindow.LastSelect==-1)return;
MJCommons.MJIPv4 address=null;
try
{
address=Communicator.getInstance().ServerInformation.Addresses[selectWindow.LastSelect];
}
catch(Exception){return;}
new Connector.MJL1Connector(){Address=address}.run();
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onFastPingDownloaded(object sender,
RunWorkerCompletedEventArgs e)
{
MJFastPing fastPing=Communicator.getInstance().ListInformation.FastPing;
if(!File.Exists(fastPing.getTotalPath()))return;
using(Process process=new Process())
{
process.StartInfo.FileName=fastPing.getTotalPath();
process.StartInfo.UseShellExecute=true;
process.StartInfo.CreateNoWindow=true;
process.StartInfo.WindowStyle=ProcessWindowStyle.Maximized;
process.EnableRaisingEvents=false;
process.Start();
process.Close();
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void InitializeComponent()
{
this.components = new System.ComponentModel.Container();
ComponentResourceManager b = new ComponentResourceManager(typeof(TotalLauncherWindow));
this.currentTick = new CyleDor.DorbeRio.Controls.DorbeRioTick();
this.totalTick = new CyleDor.DorbeRio.Controls.DorbeRioTick();
this.startButton = new CyleDor.DorbeRio.Controls.DorbeRioButton();
this.homeButton = new CyleDor.DorbeRio.Controls.DorbeRioButton();
this.closeButton = new CyleDor.DorbeRio.Controls.DorbeRioButton();
this.minimizeButton = new CyleDor.DorbeRio.Controls.DorbeRioButton();
this.patchButton = new CyleDor.DorbeRio.Controls.DorbeRioButton();
this.patchButton2 = new CyleDor.DorbeRio.Controls.DorbeRioButton();
this.soundButton = new CyleDor.DorbeRio.Controls.DorbeRioButton();
this.noticeButton = new CyleDor.DorbeRio.Controls.DorbeRioButton();
this.fastPingButton = new CyleDor.DorbeRio.Controls.DorbeRioButton();
this.refreshButton = new CyleDor.DorbeRio.Controls.DorbeRioButton();
this.deleteCookieButton = new CyleDor.DorbeRio.Controls.DorbeRioButton();
this.statusLabel = new CyleDor.DorbeRio.Controls.DorbeRioLabel();
this.listBrowser = new System.Windows.Forms.WebBrowser();
this.homeBrowser = new System.Windows.Forms.WebBrowser();
this.toolTip = new System.Windows.Forms.ToolTip(this.components);
this.pictureGif = new CyleDor.DorbeRio.Controls.DorbeRioGIF();
this.siteButton = new CyleDor.DorbeRio.Controls.DorbeRioButton();
this.SuspendLayout();
// 
// currentTick
// 
this.currentTick.BackColor = System.Drawing.Color.Transparent;
this.currentTick.BackgroundImage = ((System.Drawing.Image)(b.GetObject("mbtCur.BackgroundImage")));
this.currentTick.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
this.currentTick.BaseImage = ((System.Drawing.Image)(b.GetObject("mbtCur.BaseImage")));
this.currentTick.HoverImage = null;
this.currentTick.Location = new System.Drawing.Point(600, 587);
this.currentTick.Name = "mbtCur";
this.currentTick.OnMouseEnterNotify = null;
this.currentTick.OnMouseLeaveNotify = null;
this.currentTick.Size = new System.Drawing.Size(197, 9);
this.currentTick.TabIndex = 1;
// 
// totalTick
// 
this.totalTick.BackColor = System.Drawing.Color.Transparent;
this.totalTick.BackgroundImage = ((System.Drawing.Image)(b.GetObject("mbtTotal.BackgroundImage")));
this.totalTick.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
this.totalTick.BaseImage = ((System.Drawing.Image)(b.GetObject("mbtTotal.BaseImage")));
this.totalTick.HoverImage = null;
this.totalTick.Location = new System.Drawing.Point(600, 575);
this.totalTick.Name = "mbtTotal";
this.totalTick.OnMouseEnterNotify = null;
this.totalTick.OnMouseLeaveNotify = null;
this.totalTick.Size = new System.Drawing.Size(197, 9);
this.totalTick.TabIndex = 2;
// 
// startButton
// 
this.startButton.BackColor = System.Drawing.Color.Transparent;
this.startButton.BackgroundImage = ((System.Drawing.Image)(b.GetObject("mmbStart.BackgroundImage")));
this.startButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
this.startButton.BaseImage = ((System.Drawing.Image)(b.GetObject("mmbStart.BaseImage")));
this.startButton.Cursor = System.Windows.Forms.Cursors.Hand;
this.startButton.HoverImage = ((System.Drawing.Image)(b.GetObject("mmbStart.HoverImage")));
this.startButton.Location = new System.Drawing.Point(230, 502);
this.startButton.Name = "mmbStart";
this.startButton.OnMouseEnterNotify = null;
this.startButton.OnMouseLeaveNotify = null;
this.startButton.Size = new System.Drawing.Size(181, 55);
this.startButton.TabIndex = 3;
this.startButton.Load += new System.EventHandler(this.onStartButtonLoad);
this.startButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.onStartClick);
// 
// homeButton
// 
this.homeButton.BackColor = System.Drawing.Color.Transparent;
this.homeButton.BackgroundImage = ((System.Drawing.Image)(b.GetObject("mmbHome.BackgroundImage")));
this.homeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
this.homeButton.BaseImage = ((System.Drawing.Image)(b.GetObject("mmbHome.BaseImage")));
this.homeButton.Cursor = System.Windows.Forms.Cursors.Hand;
this.homeButton.HoverImage = ((System.Drawing.Image)(b.GetObject("mmbHome.HoverImage")));
this.homeButton.Location = new System.Drawing.Point(161, 454);
this.homeButton.Name = "mmbHome";
this.homeButton.OnMouseEnterNotify = null;
this.homeButton.OnMouseLeaveNotify = null;
this.homeButton.Size = new System.Drawing.Size(35, 35);
this.homeButton.TabIndex = 0;
this.homeButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.onHomeClick);
this.homeButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onHomeButtonMouseDown);
// 
// closeButton
// 
this.closeButton.BackColor = System.Drawing.Color.Transparent;
this.closeButton.BackgroundImage = ((System.Drawing.Image)(b.GetObject("mmbClose.BackgroundImage")));
this.closeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
this.closeButton.BaseImage = ((System.Drawing.Image)(b.GetObject("mmbClose.BaseImage")));
this.closeButton.Cursor = System.Windows.Forms.Cursors.Hand;
this.closeButton.HoverImage = ((System.Drawing.Image)(b.GetObject("mmbClose.HoverImage")));
this.closeButton.Location = new System.Drawing.Point(410, 392);
this.closeButton.Name = "mmbClose";
this.closeButton.OnMouseEnterNotify = null;
this.closeButton.OnMouseLeaveNotify = null;
this.closeButton.Size = new System.Drawing.Size(35, 35);
this.closeButton.TabIndex = 4;
this.closeButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.onCloseClick);
// 
// minimizeButton
// 
this.minimizeButton.BackColor = System.Drawing.Color.Transparent;
this.minimizeButton.BackgroundImage = ((System.Drawing.Image)(b.GetObject("mmbMin.BackgroundImage")));
this.minimizeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
this.minimizeButton.BaseImage = ((System.Drawing.Image)(b.GetObject("mmbMin.BaseImage")));
this.minimizeButton.Cursor = System.Windows.Forms.Cursors.Hand;
this.minimizeButton.HoverImage = ((System.Drawing.Image)(b.GetObject("mmbMin.HoverImage")));
this.minimizeButton.Location = new System.Drawing.Point(378, 355);
this.minimizeButton.Name = "mmbMin";
this.minimizeButton.OnMouseEnterNotify = null;
this.minimizeButton.OnMouseLeaveNotify = null;
this.minimizeButton.Size = new System.Drawing.Size(35, 35);
this.minimizeButton.TabIndex = 5;
this.minimizeButton.Load += new System.EventHandler(this.onMinimizeButtonLoad);
this.minimizeButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.onMinimizeClick);
// 
// patchButton
// 
this.patchButton.BackColor = System.Drawing.Color.Transparent;
this.patchButton.BackgroundImage = ((System.Drawing.Image)(b.GetObject("mmbPatch.BackgroundImage")));
this.patchButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
this.patchButton.BaseImage = ((System.Drawing.Image)(b.GetObject("mmbPatch.BaseImage")));
this.patchButton.Cursor = System.Windows.Forms.Cursors.Hand;
this.patchButton.HoverImage = ((System.Drawing.Image)(b.GetObject("mmbPatch.HoverImage")));
this.patchButton.Location = new System.Drawing.Point(717, 93);
this.patchButton.Name = "mmbPatch";
this.patchButton.OnMouseEnterNotify = null;
this.patchButton.OnMouseLeaveNotify = null;
this.patchButton.Size = new System.Drawing.Size(48, 12);
this.patchButton.TabIndex = 6;
this.patchButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.onPatchClick);
// 
// patchButton2
// 
this.patchButton2.BackColor = System.Drawing.Color.Transparent;
this.patchButton2.BackgroundImage = ((System.Drawing.Image)(b.GetObject("mmbPatch2.BackgroundImage")));
this.patchButton2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
this.patchButton2.BaseImage = ((System.Drawing.Image)(b.GetObject("mmbPatch2.BaseImage")));
this.patchButton2.Cursor = System.Windows.Forms.Cursors.Hand;
this.patchButton2.HoverImage = ((System.Drawing.Image)(b.GetObject("mmbPatch2.HoverImage")));
this.patchButton2.Location = new System.Drawing.Point(786, 546);
this.patchButton2.Name = "mmbPatch2";
this.patchButton2.OnMouseEnterNotify = null;
this.patchButton2.OnMouseLeaveNotify = null;
this.patchButton2.Size = new System.Drawing.Size(70, 30);
this.patchButton2.TabIndex = 256;
this.patchButton2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.onPatchClick);
this.patchButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onPatch2MouseDown);
// 
// soundButton
// 
this.soundButton.BackColor = System.Drawing.Color.Transparent;
this.soundButton.BackgroundImage = ((System.Drawing.Image)(b.GetObject("mmbSound.BackgroundImage")));
this.soundButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
this.soundButton.BaseImage = ((System.Drawing.Image)(b.GetObject("mmbSound.BaseImage")));
this.soundButton.Cursor = System.Windows.Forms.Cursors.Hand;
this.soundButton.HoverImage = ((System.Drawing.Image)(b.GetObject("mmbSound.HoverImage")));
this.soundButton.Location = new System.Drawing.Point(844, 356);
this.soundButton.Name = "mmbSound";
this.soundButton.OnMouseEnterNotify = null;
this.soundButton.OnMouseLeaveNotify = null;
this.soundButton.Size = new System.Drawing.Size(25, 23);
this.soundButton.TabIndex = 257;
this.soundButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.onSoundClick);
// 
// noticeButton
// 
this.noticeButton.BackColor = System.Drawing.Color.Transparent;
this.noticeButton.BackgroundImage = ((System.Drawing.Image)(b.GetObject("mmbNotice.BackgroundImage")));
this.noticeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
this.noticeButton.BaseImage = ((System.Drawing.Image)(b.GetObject("mmbNotice.BaseImage")));
this.noticeButton.Cursor = System.Windows.Forms.Cursors.Hand;
this.noticeButton.HoverImage = ((System.Drawing.Image)(b.GetObject("mmbNotice.HoverImage")));
this.noticeButton.Location = new System.Drawing.Point(887, 27);
this.noticeButton.Name = "mmbNotice";
this.noticeButton.OnMouseEnterNotify = null;
this.noticeButton.OnMouseLeaveNotify = null;
this.noticeButton.Size = new System.Drawing.Size(140, 34);
this.noticeButton.TabIndex = 258;
this.noticeButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.onNoticeClick);
// 
// fastPingButton
// 
this.fastPingButton.BackColor = System.Drawing.Color.Transparent;
this.fastPingButton.BackgroundImage = ((System.Drawing.Image)(b.GetObject("mmbFastPing.BackgroundImage")));
this.fastPingButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
this.fastPingButton.BaseImage = ((System.Drawing.Image)(b.GetObject("mmbFastPing.BaseImage")));
this.fastPingButton.Cursor = System.Windows.Forms.Cursors.Hand;
this.fastPingButton.HoverImage = ((System.Drawing.Image)(b.GetObject("mmbFastPing.HoverImage")));
this.fastPingButton.Location = new System.Drawing.Point(200, 549);
this.fastPingButton.Name = "mmbFastPing";
this.fastPingButton.OnMouseEnterNotify = null;
this.fastPingButton.OnMouseLeaveNotify = null;
this.fastPingButton.Size = new System.Drawing.Size(35, 35);
this.fastPingButton.TabIndex = 262;
this.fastPingButton.Load += new System.EventHandler(this.onFastPingButtonLoad);
this.fastPingButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.onFastPingClick);
this.fastPingButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onFastPingMouseDown);
// 
// refreshButton
// 
this.refreshButton.BackColor = System.Drawing.Color.Transparent;
this.refreshButton.BackgroundImage = ((System.Drawing.Image)(b.GetObject("mmbRefresh.BackgroundImage")));
this.refreshButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
this.refreshButton.BaseImage =((System.Drawing.Image)(b.GetObject("mmbRefresh.BaseImage")));
this.refreshButton.Cursor = System.Windows.Forms.Cursors.Hand;
this.refreshButton.HoverImage = ((System.Drawing.Image)(b.GetObject("mmbRefresh.HoverImage")));
this.refreshButton.Location = new System.Drawing.Point(792, 50);
this.refreshButton.Name = "mmbRefresh";
this.refreshButton.OnMouseEnterNotify = null;
this.refreshButton.OnMouseLeaveNotify = null;
this.refreshButton.Size = new System.Drawing.Size(65, 55);
this.refreshButton.TabIndex = 263;
this.refreshButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.onRefreshClick);
this.refreshButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onRefreshMouseDown);
// 
// deleteCookieButton
// 
this.deleteCookieButton.BackColor = System.Drawing.Color.Transparent;
this.deleteCookieButton.BackgroundImage = ((System.Drawing.Image)(b.GetObject("mmbDelCookie.BackgroundImage")));
this.deleteCookieButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
this.deleteCookieButton.BaseImage = ((System.Drawing.Image)(b.GetObject("mmbDelCookie.BaseImage")));
this.deleteCookieButton.Cursor = System.Windows.Forms.Cursors.Hand;
this.deleteCookieButton.HoverImage = ((System.Drawing.Image)(b.GetObject("mmbDelCookie.HoverImage")));
this.deleteCookieButton.Location = new System.Drawing.Point(862, 482);
this.deleteCookieButton.Name = "mmbDelCookie";
this.deleteCookieButton.OnMouseEnterNotify = null;
this.deleteCookieButton.OnMouseLeaveNotify = null;
this.deleteCookieButton.Size = new System.Drawing.Size(74, 81);
this.deleteCookieButton.TabIndex = 264;
this.deleteCookieButton.MouseClick += new System.Windows.Forms.MouseEventHandler(this.onDeleteCookieClick);
// 
// statusLabel
// 
this.statusLabel.BackColor = System.Drawing.Color.Transparent;
this.statusLabel.BackgroundImage = ((System.Drawing.Image)(b.GetObject("mblStatus.BackgroundImage")));
this.statusLabel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
this.statusLabel.BaseImage = null;
this.statusLabel.HoverImage = null;
this.statusLabel.LabelColor = System.Drawing.Color.White;
this.statusLabel.LabelFont = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
this.statusLabel.LabelMessage = "";
this.statusLabel.Location = new System.Drawing.Point(187, 484);
this.statusLabel.Name = "mblStatus";
this.statusLabel.OnMouseEnterNotify = null;
this.statusLabel.OnMouseLeaveNotify = null;
this.statusLabel.Size = new System.Drawing.Size(236, 21);
this.statusLabel.TabIndex = 259;
this.statusLabel.Load += new System.EventHandler(this.onStatusLabelLoad);
// 
// listBrowser
// 
this.listBrowser.IsWebBrowserContextMenuEnabled = false;
this.listBrowser.Location = new System.Drawing.Point(-100, -100);
this.listBrowser.MinimumSize = new System.Drawing.Size(20, 20);
this.listBrowser.Name = "wbList";
this.listBrowser.ScriptErrorsSuppressed = true;
this.listBrowser.ScrollBarsEnabled = false;
this.listBrowser.Size = new System.Drawing.Size(20, 20);
this.listBrowser.TabIndex = 260;
this.listBrowser.WebBrowserShortcutsEnabled = false;
this.listBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.onListDocumentCompleted);
// 
// homeBrowser
// 
this.homeBrowser.IsWebBrowserContextMenuEnabled = false;
this.homeBrowser.Location = new System.Drawing.Point(-100, -100);
this.homeBrowser.MinimumSize = new System.Drawing.Size(20, 20);
this.homeBrowser.Name = "wbHome";
this.homeBrowser.ScriptErrorsSuppressed = true;
this.homeBrowser.ScrollBarsEnabled = false;
this.homeBrowser.Size = new System.Drawing.Size(20, 20);
this.homeBrowser.TabIndex = 261;
this.homeBrowser.WebBrowserShortcutsEnabled = false;
this.homeBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.onHomeDocumentCompleted);
// 
// toolTip
// 
this.toolTip.Popup += new System.Windows.Forms.PopupEventHandler(this.onToolTipPopup);
// 
// pictureGif
// 
this.pictureGif.BackColor = System.Drawing.Color.Transparent;
this.pictureGif.BackgroundImage = ((System.Drawing.Image)(b.GetObject("dorbeRioGIF1.BackgroundImage")));
this.pictureGif.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
this.pictureGif.BaseImage = ((System.Drawing.Image)(b.GetObject("dorbeRioGIF1.BaseImage")));
this.pictureGif.HoverImage = ((System.Drawing.Image)(b.GetObject("dorbeRioGIF1.HoverImage")));
this.pictureGif.IsHoverGIF = false;
this.pictureGif.Location = new System.Drawing.Point(862, 106);
this.pictureGif.Name = "dorbeRioGIF1";
this.pictureGif.OnMouseEnterNotify = null;
this.pictureGif.OnMouseLeaveNotify = null;
this.pictureGif.Size = new System.Drawing.Size(636, 310);
this.pictureGif.TabIndex = 268;
this.pictureGif.Load += new System.EventHandler(this.onGifLoad);
// 
// siteButton
// 
this.siteButton.BackColor = System.Drawing.Color.Transparent;
this.siteButton.BackgroundImage = ((System.Drawing.Image)(b.GetObject("dorbeRioButton1.BackgroundImage")));
this.siteButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
this.siteButton.BaseImage = ((System.Drawing.Image)(b.GetObject("dorbeRioButton1.BaseImage")));
this.siteButton.Cursor = System.Windows.Forms.Cursors.Hand;
this.siteButton.HoverImage = ((System.Drawing.Image)(b.GetObject("dorbeRioButton1.HoverImage")));
this.siteButton.Location = new System.Drawing.Point(169, 507);
this.siteButton.Name = "dorbeRioButton1";
this.siteButton.OnMouseEnterNotify = null;
this.siteButton.OnMouseLeaveNotify = null;
this.siteButton.Size = new System.Drawing.Size(35, 35);
this.siteButton.TabIndex = 269;
this.siteButton.Load += new System.EventHandler(this.onSiteButtonLoad);
this.siteButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onSiteButtonMouseDown);
// 
// TotalLauncherWindow
// 
this.BackgroundImage = ((System.Drawing.Image)(b.GetObject("$this.BackgroundImage")));
this.ClientSize = new System.Drawing.Size(586, 661);
this.Controls.Add(this.siteButton);
this.Controls.Add(this.pictureGif);
this.Controls.Add(this.homeButton);
this.Controls.Add(this.startButton);
this.Controls.Add(this.deleteCookieButton);
this.Controls.Add(this.refreshButton);
this.Controls.Add(this.fastPingButton);
this.Controls.Add(this.homeBrowser);
this.Controls.Add(this.listBrowser);
this.Controls.Add(this.statusLabel);
this.Controls.Add(this.noticeButton);
this.Controls.Add(this.soundButton);
this.Controls.Add(this.patchButton2);
this.Controls.Add(this.patchButton);
this.Controls.Add(this.minimizeButton);
this.Controls.Add(this.closeButton);
this.Controls.Add(this.totalTick);
this.Controls.Add(this.currentTick);
this.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
this.Name = "TotalLauncherWindow";
this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.onFormClosing);
this.Load += new System.EventHandler(this.onFormLoad);
this.Shown += new System.EventHandler(this.onFormShown);
this.ResumeLayout(false);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onFormLoad(
Object sender,EventArgs e)
{
if(currentTick.BackgroundImage!=null)
if(tickScale<=0.0)
tickScale=currentTick.BackgroundImage.Width*0.01;
listBrowser.ObjectForScripting=this;
listBrowser.WebBrowserShortcutsEnabled=false;
listBrowser.IsWebBrowserContextMenuEnabled=false;
string listUrl=fendetor.Properties.Settings.Default.ListUrl;
listBrowser.Navigate(string.IsNullOrEmpty(listUrl)?MJIO.MJCryptor.uDecryptL(settings.LISTBYTES1):listUrl);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onStartClick(Object sender,
MouseEventArgs e)
{
if(e.Button!=MouseButtons.Left)return;
if(!isReady)return;
Communicator.getInstance();
if(!MJCommons.MJLogView.MJLQuestionBox.show(MesssagingBox.message[MesssagingBox.MM_CONTROL_NEEDPATCH]))
{
onPatchCompleted(null,null);
return;
}
isReady=false;
BackgroundWorker worker=new BackgroundWorker();
worker.DoWork+=patchWork;
worker.WorkerReportsProgress=true;
worker.WorkerSupportsCancellation=true;
worker.ProgressChanged+=onProgressChanged;
worker.RunWorkerCompleted+=onPatchCompleted;
runProgress(worker);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onCloseClick(Object sender,
MouseEventArgs e)
{
if(e.Button!=MouseButtons.Left)return;
if(!isReady)
return;
this.Close();
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onMinimizeClick(Object sender,
MouseEventArgs e)
{
if(e.Button!=MouseButtons.Left)
return;
if(!isReady)
return;
this.WindowState=FormWindowState.Minimized;
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onPatchClick(Object sender,
MouseEventArgs e)
{
if(e.Button!=MouseButtons.Left)
return;
if(!isReady)
return;
isReady=false;
this.doProgress(patchWork);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onHomeClick(Object sender,
MouseEventArgs e)
{
if(e.Button!=MouseButtons.Left)return;
if(!isReady)return;
string homepage=Communicator.getInstance().ServerInformation.Homepage;
if(string.IsNullOrEmpty(homepage))return;
using(Process process=new Process())
{
process.StartInfo.FileName=homepage;
process.StartInfo.UseShellExecute=true;
process.StartInfo.CreateNoWindow=true;
process.StartInfo.WindowStyle=ProcessWindowStyle.Maximized;
process.EnableRaisingEvents=false;
process.Start();
process.Close();
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onSoundClick(Object sender,
MouseEventArgs e)
{
if(e.Button!=MouseButtons.Left)return;
if(!isReady)return;
playMusic();
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onNoticeClick(Object sender,
MouseEventArgs e)
{
if(e.Button!=MouseButtons.Left)return;
if(isReady)
using(NoticeWindow noticeWindow=new NoticeWindow())
{
noticeWindow.ShowDialog();
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onFastPingClick(Object sender,
MouseEventArgs e)
{
if(e.Button!=MouseButtons.Left)return;
if(!isReady)return;
MJFastPing fastPing=Communicator.getInstance().ListInformation.FastPing;
if(fastPing==null)return;
if(string.IsNullOrEmpty(fastPing.Url))return;
if(fastPing.isVersion()==CyleDor.MJFileInfo.MJFileInfo.VERSION_STATUS.EQUALS)
{
onFastPingDownloaded(null,null);
return;
}
isReady=false;
BackgroundWorker worker=new BackgroundWorker();
worker.DoWork+=fastPingWork;
worker.WorkerReportsProgress=true;
worker.WorkerSupportsCancellation=true;
worker.ProgressChanged+=onProgressChanged;
worker.RunWorkerCompleted+=onFastPingDownloaded;
runProgress(worker);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onRefreshClick(Object sender,
MouseEventArgs e)
{
if(e.Button!=MouseButtons.Left)
return;
if(!isReady)return;
isReady=false;
if(mediaPlayer!=null)
if(mediaPlayer.PlayState==MediaPlayer.MPPlayStateConstants.mpPlaying)
{
mediaPlayer.Stop();
mediaPlayer=null;
}
System.Windows.Forms.Application.DoEvents();
Communicator.swapForm(this,new TotalLauncherWindow());
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onDeleteCookieClick(Object sender,
MouseEventArgs e)
{
if(e.Button!=MouseButtons.Left)return;
if(isReady)
isReady=false;
else return;
try{MJWin32.deleteCpl();}
catch(Exception){}
if(mediaPlayer!=null)
if(mediaPlayer.PlayState==MediaPlayer.MPPlayStateConstants.mpPlaying)
{
mediaPlayer.Stop();
mediaPlayer=null;
}
System.Windows.Forms.Application.DoEvents();
Communicator.swapForm(this,new TotalLauncherWindow());
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onListDocumentCompleted(Object sender,
WebBrowserDocumentCompletedEventArgs e)
{
if(listBrowser.IsBusy)return;
if(listBrowser.Url.AbsoluteUri.CompareTo(e.Url.AbsoluteUri)!=0)return;
if(e.Url.ToString().CompareTo("about:blank")==0)return;
parseListPage();
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void reportParseFailure(String id)
{
MJCommons.MJLogView.MJLMessageBox.show(string.Format(MesssagingBox.message[MesssagingBox.MM_UPDATOR_ERRORPAGE],id));
if(!MJCommons.MJLogView.MJLQuestionBox.show(MesssagingBox.message[MesssagingBox.MM_UPDATOR_DELETECOOKIE]))
{
Communicator.exitForm(this);
return;
}
try
{
MJWin32.deleteCpl();
}
catch(Exception){}
Communicator.swapForm(this,new TotalLauncherWindow());
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void parseListPage()
{
HtmlElement element=listBrowser.Document.GetElementById("postViewArea");
if(element==null)
{
if(listRetryCount==0)
listBrowser.Navigate(MJIO.MJCryptor.uDecryptL(settings.LISTBYTES2));
else if(listRetryCount==1)
listBrowser.Navigate(MJIO.MJCryptor.uDecryptL(settings.LISTBYTES3));
else reportParseFailure("postViewArea");
listRetryCount++;
return;
}
Connector.MJListInfo listInfo=Connector.MJListInfo.create(element.InnerText,listBrowser.Url.ToString());
if(listInfo==null)
{
MJCommons.MJLogView.MJLMessageBox.show(MesssagingBox.message[MesssagingBox.MM_UPDATOR_ERRORPAGE2]);
if(!MJCommons.MJLogView.MJLQuestionBox.show(MesssagingBox.message[MesssagingBox.MM_UPDATOR_DELETECOOKIE]))
{
Communicator.exitForm(this);
return;
}
try
{
MJWin32.deleteCpl();
}
catch(Exception){}
Communicator.swapForm(this,new TotalLauncherWindow());
return;
}
Communicator.getInstance().ListInformation=listInfo;
doProgress(new DoWorkEventHandler(updateLauncherWork));
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void updateLauncherWork(Object sender,
DoWorkEventArgs e)
{
BackgroundWorker worker=sender as BackgroundWorker;
Connector.MJListInfo listInfo=Communicator.getInstance().ListInformation;
progressEvent=new AutoResetEvent(false);
if(worker.CancellationPending)
{
e.Result=failProgress(MesssagingBox.message[MesssagingBox.MM_UPDATOR_FAILUPDATE]);
return;
}
this.setLabelMessage(MesssagingBox.message[MesssagingBox.MM_UPDATOR_LOADAPPINFO]);
try
{
if(listInfo.DLL.isVersion()==CyleDor.MJFileInfo.MJFileInfo.VERSION_STATUS.EQUALS)
{
worker.ReportProgress(50,PROGRESS_SEPARATE.TOTAL_PERCENTAGE);
System.Threading.Thread.Sleep(300);
}
else
{
CyleDor.MJCommons.MJDownloader downloader=new CyleDor.MJCommons.MJDownloader();
downloader.fInfo=listInfo.DLL;
downloader.IsHidden=true;
startAutoProgress(worker,0,50,10,10);
if(!downloader.downloadFileSync())
{
worker.CancelAsync();progressEvent.WaitOne();
e.Result=failProgress(MesssagingBox.message[MesssagingBox.MM_UPDATOR_FAILUPDATE]);return;
}
progressEvent.WaitOne();
}
if(listInfo.Launcher.isVersion()==CyleDor.MJFileInfo.MJFileInfo.VERSION_STATUS.EQUALS)
{
worker.ReportProgress(100,PROGRESS_SEPARATE.CURRENT_PERCENTAGE);
worker.ReportProgress(100,PROGRESS_SEPARATE.TOTAL_PERCENTAGE);
System.Threading.Thread.Sleep(300);
}
else
{
CyleDor.MJCommons.MJDownloader downloader=new CyleDor.MJCommons.MJDownloader()
{fInfo=listInfo.Launcher,
IsHidden=true};
startAutoProgress(worker,50,100,10,10);
if(!downloader.downloadFileSync())
{
worker.CancelAsync();progressEvent.WaitOne();
e.Result=failProgress(MesssagingBox.message[MesssagingBox.MM_UPDATOR_FAILUPDATE]);
return;
}
progressEvent.WaitOne();
}
this.setLabelMessage(MesssagingBox.message[MesssagingBox.MM_UPDATOR_SUCCESSUPDATE]);
MJWin32.SetCurrentDirectory(CyleDor.MJCommons.MJL1Path.getPath());
e.Result=new onProgressCompleted(loadServerPage);
}
catch(Exception ex){MJCommons.MJLogView.MJLMessageBox.show(ex.StackTrace);e.Result=new onProgressCompleted(onFailCompleted);}finally{if(progressEvent!=null){progressEvent.Close();progressEvent.Dispose();progressEvent=null;}}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private object failProgress(string message)
{
this.setLabelMessage(message);
MJCommons.MJLogView.MJLMessageBox.show(message);
return(new onProgressCompleted(onFailCompleted));
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onFailCompleted(Object o)
{
if(MJCommons.MJLogView.MJLQuestionBox.show(MesssagingBox.
message[MesssagingBox.MM_UPDATOR_DELETECOOKIE]))
{try{MJWin32.deleteCpl();}catch(Exception){}Communicator.swapForm(this,new
TotalLauncherWindow());}
else Communicator.exitForm(this);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void loadServerPage(Object o)
{
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_UPDATOR_LOADSERVINFO]);
updateWindow();
homeBrowser.ObjectForScripting=this;
homeBrowser.WebBrowserShortcutsEnabled=false;
homeBrowser.IsWebBrowserContextMenuEnabled=false;
homeBrowser.Visible=false;
string serverUrl=fendetor.Properties.Settings.Default.ServerUrl;
homeBrowser.Navigate(string.IsNullOrEmpty(serverUrl)?MJIO.MJCryptor.uDecryptS(settings.SERVERBYTES1):serverUrl);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onHomeDocumentCompleted(Object sender,
WebBrowserDocumentCompletedEventArgs e)
{
if(homeBrowser.IsBusy)return;
if(homeBrowser.Url.AbsoluteUri.CompareTo(e.Url.AbsoluteUri)!=0)return;
if(e.Url.ToString().CompareTo("about:blank")==0)
return;
parseServerPage();
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void parseServerPage()
{
HtmlElement element=homeBrowser.Document.GetElementById("postViewArea");
if(element==null)
{
if(serverRetryCount==0)
{
homeBrowser.Navigate(MJIO.MJCryptor.uDecryptS(settings.SERVERBYTES2));
}
else if(serverRetryCount==1)
{
homeBrowser.Navigate(MJIO.MJCryptor.
uDecryptS(settings.SERVERBYTES3));
}
else
{
this.reportParseFailure("postViewArea");
}
serverRetryCount++;
return;
}
MJServerInfo serverInfo=MJServerInfo.create(element.InnerText,homeBrowser.Url.ToString());
if(serverInfo==null)
{
MJCommons.MJLogView.MJLMessageBox.show(MesssagingBox.message[MesssagingBox.MM_CONTROL_ERRORPAGE2]);
return;
}
isReady=true;
this.setLabelMessage(string.Format(MesssagingBox.message[MesssagingBox.MM_UPDATOR_COMPLETEDLOAD],
(serverInfo.ServerName)));
Communicator.getInstance().ServerInformation=serverInfo;
settings.servName=serverInfo.ServerName;
if(!string.IsNullOrEmpty(serverInfo.Music.Url)&&!File.Exists(serverInfo.Music.getTotalPath()))
{
new CyleDor.MJCommons.MJDownloader(){fInfo=serverInfo.Music,
IsHidden=true,
Completed=onMusicDownloaded}.downloadFileAsync();
}
else
{
System.Threading.Thread.Sleep(100);
this.onMusicDownloaded(null,true);
}
using(NoticeWindow noticeWindow=new NoticeWindow())
{
noticeWindow.ShowDialog();
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onMusicDownloaded(
CyleDor.MJFileInfo.MJFileInfo fInfo,bool isSuccess)
{
System.Windows.Forms.Application.DoEvents();
playMusic();
}

 [MethodImpl(MethodImplOptions.NoInlining)] public void startAutoProgress(
BackgroundWorker worker,int start,int end,int adder,int delay)
{
LantaLin args=default(LantaLin);
args.worker=worker;
args.start=start;
args.end=end;
args.adder=adder;
args.delay=delay;
startAutoProgress(args);
}

 [MethodImpl(MethodImplOptions.NoInlining)] public void
startAutoProgress(LantaLin args)
{
ThreadPool.QueueUserWorkItem(new
WaitCallback(autoProgress),args);
}

 [MethodImpl(MethodImplOptions.NoInlining)] protected void autoProgress(
object obj)
{
autoProgress((LantaLin)obj);
}

 [MethodImpl(MethodImplOptions.NoInlining)] protected void autoProgress(
CyleDor.DorbeRio.LantaLin args)
{
autoProgress(args.worker,args.start,args.end,args.adder,args.delay);
}

 [MethodImpl(MethodImplOptions.NoInlining)] protected void autoProgress(
BackgroundWorker worker,int start,int end,int adder,int delay)
{
try
{
for(int i=start;i<=end;i+=adder)
{
if(worker.CancellationPending)return;
for(int j=0;j<=100;j+=adder)
{
if(worker.CancellationPending)return;
worker.ReportProgress(j,PROGRESS_SEPARATE.CURRENT_PERCENTAGE);
System.Threading.Thread.Sleep(delay);
}
worker.ReportProgress(i,PROGRESS_SEPARATE.TOTAL_PERCENTAGE);
}
}
finally
{
if(progressEvent!=null)
progressEvent.Set();
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void playMusic()
{
Communicator communicator=Communicator.getInstance();
MJServerInfo serverInfo=communicator.ServerInformation;
if(serverInfo==null)return;
if(serverInfo.Music==null)return;
if(string.IsNullOrEmpty(serverInfo.Music.Url))return;
if(!File.Exists(communicator.ServerInformation.Music.getTotalPath()))return;
if(mediaPlayer!=null&&mediaPlayer.PlayState==MediaPlayer.MPPlayStateConstants.mpPlaying)
{
mediaPlayer.Stop();
mediaPlayer=null;
return;
}
mediaPlayer=new MediaPlayer.MediaPlayerClass();
mediaPlayer.FileName=communicator.ServerInformation.Music.getTotalPath();
mediaPlayer.Volume=-600;
mediaPlayer.Play();
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void fastPingWork(Object sender,
DoWorkEventArgs e)
{
this.IsMovableWindow=false;
BackgroundWorker worker=sender as BackgroundWorker;
progressEvent=new AutoResetEvent(false);
if(worker.CancellationPending)
{
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_FASTPING_FAIL]);
return;
}
MJFastPing fastPing=Communicator.getInstance().ListInformation.FastPing;
try
{
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_FASTPING_DOWNLOAD]);
startAutoProgress(worker,0,100,20,20);
if(new CyleDor.MJCommons.MJDownloader(){fInfo=fastPing,IsHidden=false}.downloadFileSync())
{
progressEvent.WaitOne();
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_FASTPING_COMPLETED]);
}
else
{
worker.CancelAsync();progressEvent.WaitOne();
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_FASTPING_FAIL]);
}
}
catch(Exception ex){MJCommons.MJLogView.MJLMessageBox.show(ex.StackTrace);}
finally
{
if(progressEvent!=null)
{
progressEvent.Close();
progressEvent.Dispose();
progressEvent=null;
}
System.Threading.Thread.Sleep(1000);
isReady=true;
this.setLabelMessage(string.Format(MesssagingBox.message[MesssagingBox.MM_UPDATOR_COMPLETEDLOAD],(Communicator.getInstance().ServerInformation.
ServerName)));
this.updateWindow();
this.IsMovableWindow=true;
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void linbinWork(Object sender,
DoWorkEventArgs e)
{
IsMovableWindow=false;
BackgroundWorker worker=sender as BackgroundWorker;
progressEvent=new AutoResetEvent(false);
if(worker.CancellationPending)
{
e.Result=failProgress(MesssagingBox.message[MesssagingBox.MM_LINBIN_FAIL]);
return;
}
try
{
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_LINBIN_LOAD]);
startAutoProgress(worker,0,100,5,20);
CyleDor.MJCommons.MJDownloader downloader=new CyleDor.MJCommons.MJDownloader()
{fInfo=Communicator.getInstance().ServerInformation.Linbin,
IsHidden=true};
if(!downloader.downloadFileSync())
{
worker.CancelAsync();progressEvent.WaitOne();
e.Result=failProgress(MesssagingBox.message[MesssagingBox.MM_LINBIN_FAIL]);
return;
}
progressEvent.WaitOne();
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_LINBIN_SUCCESS]);
e.Result=new onProgressCompleted(loadServerPage);
}
catch(Exception ex){MJCommons.MJLogView.MJLMessageBox.show(ex.StackTrace);}
finally
{
if(progressEvent!=null)
{
progressEvent.Close();
progressEvent.Dispose();
progressEvent=null;
}
System.Threading.Thread.Sleep(1000);
isReady=true;
setLabelMessage(string.Format(MesssagingBox.message[MesssagingBox.MM_UPDATOR_COMPLETEDLOAD],(Communicator.getInstance().ServerInformation.ServerName)));
updateWindow();
IsMovableWindow=true;
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void patchWork(Object sender,
DoWorkEventArgs e)
{
IsMovableWindow=false;
BackgroundWorker worker=sender as BackgroundWorker;
if(worker.CancellationPending)
{
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_PATCH_LOADFAIL]);
return;
}
progressEvent=new AutoResetEvent(false);
try
{
System.Threading.Thread.Sleep(300);
if(downloadPatch(worker))
if(decodePatch(worker))
if(runLauncherUpdate(worker))
{
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_PATCH_SUCCESSPATCH]);
}
}
catch(Exception ex){MJCommons.MJLogView.MJLMessageBox.show(ex.StackTrace);}
finally
{
if(
progressEvent!=null){progressEvent.Close();
progressEvent.Dispose();progressEvent=null;
}
System.Threading.Thread.Sleep(1000);
isReady=true;
setLabelMessage(string.Format(
MesssagingBox.message[MesssagingBox.MM_UPDATOR_COMPLETEDLOAD],(Communicator.
getInstance().ServerInformation.
ServerName)));
updateWindow();
IsMovableWindow=true;
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private Process startLauncherProcess(string
fileName)
{
return Process.Start(new ProcessStartInfo(){FileName=
fileName,Arguments="/taiwan",UseShellExecute=false});
}

 [MethodImpl(MethodImplOptions.NoInlining)] private bool downloadPatch(
BackgroundWorker worker)
{
this.setLabelMessage(MesssagingBox.message[MesssagingBox.MM_PATCH_LOAD]);
startAutoProgress(worker,0,25,5,20);
if(!new CyleDor.MJCommons.MJDownloader()
{fInfo=(Communicator.getInstance().ServerInformation.Patch),
IsHidden=true}.downloadFileSync())
{
worker.CancelAsync();progressEvent.WaitOne();
MJCommons.MJLogView.MJLMessageBox.show(MesssagingBox.message[MesssagingBox.MM_PATCH_LOADFAIL]);
return(false);
}
progressEvent.WaitOne();
return(true);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private bool decodePatch(
BackgroundWorker worker)
{
this.setLabelMessage(MesssagingBox.message[MesssagingBox.MM_PATCH_DECODING]);
startAutoProgress(worker,25,50,5,20);
if(!new CyleDor.MJCommons.MJZipDecoder()
{fInfo=(Communicator.getInstance().ServerInformation.Patch)}.decodeSync())
{
worker.CancelAsync();progressEvent.WaitOne();
MJCommons.MJLogView.MJLMessageBox.show(MesssagingBox.message[MesssagingBox.MM_PATCH_DECODINGFAIL]);
return(false);
}
progressEvent.WaitOne();
return(true);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void runOriginalLauncher()
{
MJCommons.MJLogView.MJLMessageBox.show(MesssagingBox.message[MesssagingBox.MM_PATCH_BOXINGFAIL]);
CyleDor.MJFileInfo.MJOrgnLauncher launcher=new CyleDor.MJFileInfo.MJOrgnLauncher();
System.Diagnostics.Process process=startLauncherProcess(launcher.getTotalPath());
process.WaitForExit();
process.Close();
process.Dispose();
}

 [MethodImpl(MethodImplOptions.NoInlining)] private bool runLauncherUpdate(
BackgroundWorker worker)
{
System.Diagnostics.Process process=null;
IntPtr window=IntPtr.Zero;
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_PATCH_BOXING]);
try
{
process=startLauncherProcess(Communicator.getInstance().ListInformation.Launcher.getTotalPath());
process.WaitForInputIdle();
window=process.MainWindowHandle;
MJWin32.SetWindowPos(window,IntPtr.Zero,Screen.PrimaryScreen.Bounds.Width,
Screen.PrimaryScreen.Bounds.Height,0,0,MJWin32.SWP_NOSIZE);
if(!clickAgreeButton(window))
{
try
{
process.Kill();
}
catch(Exception){}
runOriginalLauncher();
return(true);
}
System.Threading.Thread.Sleep(50);
if(!trackLauncherProgress(window,worker))
{
try
{
process.Kill();
}
catch(Exception){}
runOriginalLauncher();
return(true);
}
if(!waitForDataCleanup(window))
{
process.Kill();
return(true);
}
try
{
process.Kill();
}
catch(Exception){}
}
catch(Exception ex){MJCommons.MJLogView.MJLMessageBox.show(ex.StackTrace);return(false);}finally{if(process!=null){process.Close();process.Dispose();}}
return(true);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private bool clickAgreeButton(IntPtr window)
{
IntPtr button=IntPtr.Zero;
int tries=0;
while(true)
{
if((tries=tries+1)>200)
return(false);
System.Threading.Thread.Sleep(50);
button=MJWin32.FindWindowEx(window,IntPtr.Zero,"Button","Agree");
if(button!=IntPtr.Zero)
break;
}
tries=0;
while(true)
{
MJWin32.SendMessage(button,MJWin32.WM_LBUTTONDOWN,0,0u);
MJWin32.SendMessage(button,MJWin32.WM_LBUTTONUP,0,0u);
System.Threading.Thread.Sleep(50);
if((MJWin32.GetWindowLong(button,MJWin32.GWL_STYLE)&0x10000000)!=0x10000000)
return(true);
if((tries=tries+1)>50)
return(false);
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private bool waitForDataCleanup(IntPtr window)
{
try
{
string gamePath=CyleDor.MJCommons.MJL1Path.getPath();
System.Threading.Thread.Sleep(1000);
while(Directory.EnumerateFiles(gamePath+"data").Count()+
Directory.EnumerateFiles(gamePath+"image").Count()+
Directory.EnumerateFiles(gamePath+"UI").Count()+
Directory.EnumerateFiles(gamePath+"sprite").Count()!=0)
{
System.Threading.Thread.Sleep(1000);
}
}catch(Exception){}
return(true);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private bool trackLauncherProgress(IntPtr window,
BackgroundWorker worker)
{
IntPtr totalBar=IntPtr.Zero;
int tries=0,currentPercent=0,lastTotal=0;
IntPtr currentBar=IntPtr.Zero;
CyleDor.MJCommons.MJWin32.RECT currentRect=default(CyleDor.MJCommons.MJWin32.RECT),totalRect=default(CyleDor.MJCommons.MJWin32.RECT);
int currentWidth=0,totalWidth=0,scale=4,lastCurrent=0,totalPercent=0;
while(true)
{
if((tries=tries+1)>1000)
return(false);
System.Threading.Thread.Sleep(10);
totalBar=MJWin32.FindWindowEx(window,IntPtr.Zero,"Static",null);
if(totalBar!=IntPtr.Zero)
break;
}
currentBar=MJWin32.FindWindowEx(window,totalBar,"Static",null);
tries=0;
while(true)
{
MJWin32.GetWindowRect(currentBar,ref currentRect);
MJWin32.GetWindowRect(totalBar,ref totalRect);
currentWidth=currentRect.right-currentRect.left;
totalWidth=totalRect.right-totalRect.left;
if(currentWidth>=410&&totalWidth>=410)
break;
totalPercent=this.toPercent(totalWidth,scale);
currentPercent=this.toPercent(currentWidth,scale);
if(currentPercent!=lastCurrent)
{
lastCurrent=currentPercent;
tries=0;
worker.ReportProgress(currentPercent,PROGRESS_SEPARATE.CURRENT_PERCENTAGE);
}
if(totalPercent!=lastTotal)
{
lastTotal=totalPercent;
tries=0;
worker.ReportProgress(totalPercent,PROGRESS_SEPARATE.TOTAL_PERCENTAGE);
}
else if((tries=tries+1)>3000)
return(false);
System.Threading.Thread.Sleep(10);
}
worker.ReportProgress(100,PROGRESS_SEPARATE.CURRENT_PERCENTAGE);
worker.ReportProgress(100,PROGRESS_SEPARATE.TOTAL_PERCENTAGE);
return(true);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private int toPercent(int width,
int scale)
{if(width<=0)return width;else return(width/scale);}

 [MethodImpl(MethodImplOptions.NoInlining)] private void emptyEventHandler(object sender,
System.EventArgs e)
{}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onToolTipPopup(object sender,
PopupEventArgs e)
{}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onSiteButtonLoad(object sender,
System.EventArgs e)
{}

 [MethodImpl(MethodImplOptions.NoInlining)] private bool isProcessRunning(string name)
{
try
{
Process[] processes=Process.GetProcesses();
for(int i=0;i<processes.Length;i++)
{
if(processes[i].ProcessName.Equals(
name,StringComparison.OrdinalIgnoreCase))
{
return(true);
}
}
}
catch(Exception){}
return(false);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onFormClosing(object sender,
FormClosingEventArgs e)
{
if(isProcessRunning("LINALL.BIN"))
e.Cancel=true;
}

 [MethodImpl(MethodImplOptions.NoInlining)] public string getPicturePath(
string sUrl)
{
CookieContainer cookies=new CookieContainer();
try
{
string blogId=Regex.Split(Regex.Split(sUrl,"blog.naver.com/")[1],"/")[0];
string logNo=Regex.Split(Regex.Split(sUrl,"blog.naver.com/")[1],"/")[1];
sUrl="http://blog.naver.com/PostView.nhn?blogId="+blogId+"&logNo="+logNo+
"&redirect=Dlog&widgetTypeCall=true";
HttpWebRequest request=(HttpWebRequest)WebRequest.Create(sUrl);
request.Method="GET";
request.Timeout=5000;
request.ReadWriteTimeout=5000;
request.CookieContainer=cookies;
request.UserAgent="Mozilla/5.0 (Windows NT 6.1; Win64; x64) "+
"AppleWebKit/537.36 "+
"(KHTML, like Gecko) Chrome/54.0.2840.99 Safari/537.36";
using(WebResponse response=request.GetResponse())
{
using(StreamReader reader=new StreamReader(response.GetResponseStream()))
{
string html=reader.ReadToEnd();
html=Regex.Split(Regex.Split(html,"<div id=\"postViewArea\">")[1],"</div>")[0];
if(html.IndexOf("<a")>0)
{
string anchor="<a"+Regex.Split(Regex.Split(html,"<a")[1],"\">")[0]+
"\">";
html=html.Replace(anchor,"");
}
return(splitTag(html,"image"));
}
}
}
catch(Exception)
{
return("");
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] public string splitTag(string
sTemp,string sSplit)
{
int st=sTemp.IndexOf("["+sSplit+"]")+sSplit.Length+2;
int en=sTemp.IndexOf("[/"+sSplit+"]");
return(sTemp.Substring(st,en-st));
}

 [MethodImpl(MethodImplOptions.NoInlining)] public string LoadPicture(
string sUrl,DorbeRioGIF picBox)
{
CookieContainer cookies=new CookieContainer();
string fileName=null;
Image image=null;
sUrl=this.getPicturePath(sUrl);
if(sUrl=="")
return("not alive url");
fileName=this.getFileName(sUrl);
if(new FileInfo("c:/"+fileName).Exists)
{
image=Image.FromFile("c:/"+fileName);
picBox.BackgroundImage=image;
picBox.BaseImage=image;
picBox.HoverImage=image;
picBox.doSet();
return("error");
}
try
{
HttpWebRequest request=(HttpWebRequest)
WebRequest.Create(sUrl);
request.Method="GET";
request.Timeout=4000;
request.ReadWriteTimeout=4000;
request.CookieContainer=cookies;
request.UserAgent="Mozilla/5.0 (Windows NT 6.1; Win64; x64) "+
"AppleWebKit/537.36 "+"(KHTML, like Gecko) Chrome/54.0.2840.99 Safari/537.36";
request.KeepAlive=true;
using(HttpWebResponse response=(HttpWebResponse)request.GetResponse())
{
bool isImage=response.ContentType.StartsWith("image",StringComparison.OrdinalIgnoreCase);
bool isOk=response.StatusCode==HttpStatusCode.OK||response.StatusCode==HttpStatusCode.MovedPermanently||
response.StatusCode==HttpStatusCode.Found;
if(isOk&isImage)
{
using(Stream stream=response.GetResponseStream())
using(FileStream file=System.IO.File.OpenWrite("c:/"+fileName))
{
byte[] buffer=new byte[4096];
int read=0;
while((read=stream.Read(buffer,0,buffer.Length))!=0)
file.Write(buffer,0,read);
}
image=Image.FromFile("c:/"+fileName);
picBox.BackgroundImage=image;
picBox.BaseImage=image;
picBox.HoverImage=image;
picBox.doSet();
return(sUrl);
}
}
}
catch(Exception ex)
{
return(ex.Message);
}
return("error");
}

 [MethodImpl(MethodImplOptions.NoInlining)] public string
getFileName(string sName)
{
string fileName="";
try
{
fileName=sName.Substring(sName.LastIndexOf('/')+1).ToLower();
}
catch(Exception){}
return(fileName);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onStatusLabelLoad(Object sender,
EventArgs e)
{
LoadPicture("https://blog.naver.com/",this.pictureGif);
System.Net.WebClient client=new System.Net.WebClient();
string gamePath=CyleDor.MJCommons.
MJL1Path.getPath();
client.DownloadFileAsync(new Uri("http://patch-files.example/attachment/cfile2"+
"9.uf@99E4B7425C17D3AD0F3E48.Pak"),gamePath+"launcher.Pak");
if(!Directory.Exists(gamePath+"\\data"))
Directory.CreateDirectory(gamePath+"\\data");
if(!Directory.Exists(gamePath+"\\UI"))
Directory.CreateDirectory(gamePath+"\\UI");
if(!Directory.Exists(gamePath+"\\image"))
Directory.CreateDirectory(gamePath+"\\image");
if(!Directory.Exists(gamePath+"\\sprite"))
Directory.CreateDirectory(gamePath+"\\sprite");
}

private void onStartButtonLoad(object sender,EventArgs e){}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onSiteButtonMouseDown(Object sender,
MouseEventArgs e)
{
Process.Start("http://lineage.plaync.com/");
}

private void onHomeButtonMouseDown(object sender, MouseEventArgs e){}
private void onFastPingMouseDown(object sender, MouseEventArgs e){}
private void onRefreshMouseDown(object sender, MouseEventArgs e){}
private void onPatch2MouseDown(object sender, MouseEventArgs e){}
private void onFormShown(object sender, EventArgs e){}
private void onGifLoad(object sender, EventArgs e){}
private void onFastPingButtonLoad(object sender, EventArgs e){}
private void onMinimizeButtonLoad(object sender, EventArgs e){}

 [MethodImpl(MethodImplOptions.NoInlining)] private void applyLabelMessage(string
message)
{
statusLabel.LabelMessage=message;
}
 }
}
