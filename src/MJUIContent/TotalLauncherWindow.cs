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
BackgroundWorker b=new BackgroundWorker();
b.DoWork+=handler;
doProgress(b);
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

 [MethodImpl(MethodImplOptions.NoInlining)] private void onProgressChanged(object b,
ProgressChangedEventArgs c)
{
try
{
if(c.UserState is PROGRESS_SEPARATE)
{
DorbeRioTick d=(PROGRESS_SEPARATE)c.UserState==PROGRESS_SEPARATE.CURRENT_PERCENTAGE?currentTick:totalTick;
d.Width=Convert.ToInt32(c.ProgressPercentage*tickScale);
updateWindow();
}
}
catch(Exception)
{
if(currentWorker!=null)
currentWorker.CancelAsync();
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onProgressWorkCompleted(object b,
RunWorkerCompletedEventArgs c)
{
if(c.Error!=null||c.Cancelled||(c.Result as onProgressCompleted)==null)
return;
(c.Result as onProgressCompleted)(null);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onPatchCompleted(object b,
RunWorkerCompletedEventArgs c)
{
if(Communicator.getInstance().ServerInformation.Linbin.isVersion()==CyleDor.MJFileInfo.MJFileInfo.VERSION_STATUS.EQUALS)
{
onConnectReady(null,null);
return;
}
MJCommons.MJLogView.MJLMessageBox.show(MesssagingBox.message[MesssagingBox.MM_CONTROL_NEEDLINBIN]);
isReady=false;
BackgroundWorker d=new BackgroundWorker();
d.DoWork+=linbinWork;
d.WorkerReportsProgress=true;
d.WorkerSupportsCancellation=true;
d.ProgressChanged+=onProgressChanged;
d.RunWorkerCompleted+=onConnectReady;
runProgress(d);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onConnectReady(object b,
RunWorkerCompletedEventArgs c)
{
// After linbinWork, only its success (a loadServerPage result) leads on to the servers.
if(c!=null&&(c.Error!=null||!new onProgressCompleted(loadServerPage).Equals(c.Result)))
return;
using(SelectWindow e=new SelectWindow())
{
e.ShowDialog();
if(e.LastSelect==-1)return;
MJCommons.MJIPv4 d=null;
try
{
d=Communicator.getInstance().ServerInformation.Addresses[e.LastSelect];
}
catch(Exception){return;}
new Connector.MJL1Connector(){Address=d}.run();
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onFastPingDownloaded(object b,
RunWorkerCompletedEventArgs c)
{
MJFastPing e=Communicator.getInstance().ListInformation.FastPing;
if(!File.Exists(e.getTotalPath()))return;
using(Process d=new Process())
{
d.StartInfo.FileName=e.getTotalPath();
d.StartInfo.UseShellExecute=true;
d.StartInfo.CreateNoWindow=true;
d.StartInfo.WindowStyle=ProcessWindowStyle.Maximized;
d.EnableRaisingEvents=false;
d.Start();
d.Close();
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
Object b,EventArgs c)
{
if(currentTick.BackgroundImage!=null)
if(tickScale<=0.0)
tickScale=currentTick.BackgroundImage.Width*0.01;
listBrowser.ObjectForScripting=this;
listBrowser.WebBrowserShortcutsEnabled=false;
listBrowser.IsWebBrowserContextMenuEnabled=false;
string d=fendetor.Properties.Settings.Default.ListUrl;
listBrowser.Navigate(string.IsNullOrEmpty(d)?MJIO.MJCryptor.uDecryptL(settings.LISTBYTES1):d);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onStartClick(Object b,
MouseEventArgs c)
{
if(c.Button!=MouseButtons.Left)return;
if(!isReady)return;
Communicator.getInstance();
if(!MJCommons.MJLogView.MJLQuestionBox.show(MesssagingBox.message[MesssagingBox.MM_CONTROL_NEEDPATCH]))
{
onPatchCompleted(null,null);
return;
}
isReady=false;
BackgroundWorker d=new BackgroundWorker();
d.DoWork+=patchWork;
d.WorkerReportsProgress=true;
d.WorkerSupportsCancellation=true;
d.ProgressChanged+=onProgressChanged;
d.RunWorkerCompleted+=onPatchCompleted;
runProgress(d);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onCloseClick(Object b,
MouseEventArgs c)
{
if(c.Button!=MouseButtons.Left)return;
if(!isReady)
return;
this.Close();
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onMinimizeClick(Object b,
MouseEventArgs c)
{
if(c.Button!=MouseButtons.Left)
return;
if(!isReady)
return;
this.WindowState=FormWindowState.Minimized;
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onPatchClick(Object b,
MouseEventArgs c)
{
if(c.Button!=MouseButtons.Left)
return;
if(!isReady)
return;
isReady=false;
this.doProgress(patchWork);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onHomeClick(Object b,
MouseEventArgs c)
{
if(c.Button!=MouseButtons.Left)return;
if(!isReady)return;
string d=Communicator.getInstance().ServerInformation.Homepage;
if(string.IsNullOrEmpty(d))return;
using(Process e=new Process())
{
e.StartInfo.FileName=d;
e.StartInfo.UseShellExecute=true;
e.StartInfo.CreateNoWindow=true;
e.StartInfo.WindowStyle=ProcessWindowStyle.Maximized;
e.EnableRaisingEvents=false;
e.Start();
e.Close();
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onSoundClick(Object b,
MouseEventArgs c)
{
if(c.Button!=MouseButtons.Left)return;
if(!isReady)return;
playMusic();
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onNoticeClick(Object b,
MouseEventArgs c)
{
if(c.Button!=MouseButtons.Left)return;
if(isReady)
using(NoticeWindow d=new NoticeWindow())
{
d.ShowDialog();
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onFastPingClick(Object b,
MouseEventArgs c)
{
if(c.Button!=MouseButtons.Left)return;
if(!isReady)return;
MJFastPing e=Communicator.getInstance().ListInformation.FastPing;
if(e==null)return;
if(string.IsNullOrEmpty(e.Url))return;
if(e.isVersion()==CyleDor.MJFileInfo.MJFileInfo.VERSION_STATUS.EQUALS)
{
onFastPingDownloaded(null,null);
return;
}
isReady=false;
BackgroundWorker d=new BackgroundWorker();
d.DoWork+=fastPingWork;
d.WorkerReportsProgress=true;
d.WorkerSupportsCancellation=true;
d.ProgressChanged+=onProgressChanged;
d.RunWorkerCompleted+=onFastPingDownloaded;
runProgress(d);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onRefreshClick(Object b,
MouseEventArgs c)
{
if(c.Button!=MouseButtons.Left)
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

 [MethodImpl(MethodImplOptions.NoInlining)] private void onDeleteCookieClick(Object b,
MouseEventArgs c)
{
if(c.Button!=MouseButtons.Left)return;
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

 [MethodImpl(MethodImplOptions.NoInlining)] private void onListDocumentCompleted(Object b,
WebBrowserDocumentCompletedEventArgs c)
{
if(listBrowser.IsBusy)return;
if(listBrowser.Url.AbsoluteUri.CompareTo(c.Url.AbsoluteUri)!=0)return;
if(c.Url.ToString().CompareTo("about:blank")==0)return;
parseListPage();
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void reportParseFailure(String b)
{
MJCommons.MJLogView.MJLMessageBox.show(string.Format(MesssagingBox.message[MesssagingBox.MM_UPDATOR_ERRORPAGE],b));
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
HtmlElement b=listBrowser.Document.GetElementById("postViewArea");
if(b==null)
{
if(listRetryCount==0)
listBrowser.Navigate(MJIO.MJCryptor.uDecryptL(settings.LISTBYTES2));
else if(listRetryCount==1)
listBrowser.Navigate(MJIO.MJCryptor.uDecryptL(settings.LISTBYTES3));
else reportParseFailure("postViewArea");
listRetryCount++;
return;
}
Connector.MJListInfo c=Connector.MJListInfo.create(b.InnerText,listBrowser.Url.ToString());
if(c==null)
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
Communicator.getInstance().ListInformation=c;
doProgress(new DoWorkEventHandler(updateLauncherWork));
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void updateLauncherWork(Object b,
DoWorkEventArgs c)
{
BackgroundWorker e=b as BackgroundWorker;
Connector.MJListInfo o=Communicator.getInstance().ListInformation;
progressEvent=new AutoResetEvent(false);
if(e.CancellationPending)
{
c.Result=failProgress(MesssagingBox.message[MesssagingBox.MM_UPDATOR_FAILUPDATE]);
return;
}
this.setLabelMessage(MesssagingBox.message[MesssagingBox.MM_UPDATOR_LOADAPPINFO]);
try
{
if(o.DLL.isVersion()==CyleDor.MJFileInfo.MJFileInfo.VERSION_STATUS.EQUALS)
{
e.ReportProgress(50,PROGRESS_SEPARATE.TOTAL_PERCENTAGE);
System.Threading.Thread.Sleep(300);
}
else
{
CyleDor.MJCommons.MJDownloader f=new CyleDor.MJCommons.MJDownloader();
f.fInfo=o.DLL;
f.IsHidden=true;
startAutoProgress(e,0,50,10,10);
if(!f.downloadFileSync())
{
e.CancelAsync();progressEvent.WaitOne();
c.Result=failProgress(MesssagingBox.message[MesssagingBox.MM_UPDATOR_FAILUPDATE]);return;
}
progressEvent.WaitOne();
}
if(o.Launcher.isVersion()==CyleDor.MJFileInfo.MJFileInfo.VERSION_STATUS.EQUALS)
{
e.ReportProgress(100,PROGRESS_SEPARATE.CURRENT_PERCENTAGE);
e.ReportProgress(100,PROGRESS_SEPARATE.TOTAL_PERCENTAGE);
System.Threading.Thread.Sleep(300);
}
else
{
CyleDor.MJCommons.MJDownloader d=new CyleDor.MJCommons.MJDownloader()
{fInfo=o.Launcher,
IsHidden=true};
startAutoProgress(e,50,100,10,10);
if(!d.downloadFileSync())
{
e.CancelAsync();progressEvent.WaitOne();
c.Result=failProgress(MesssagingBox.message[MesssagingBox.MM_UPDATOR_FAILUPDATE]);
return;
}
progressEvent.WaitOne();
}
this.setLabelMessage(MesssagingBox.message[MesssagingBox.MM_UPDATOR_SUCCESSUPDATE]);
MJWin32.SetCurrentDirectory(CyleDor.MJCommons.MJL1Path.getPath());
c.Result=new onProgressCompleted(loadServerPage);
}
catch(Exception d){MJCommons.MJLogView.MJLMessageBox.show(d.StackTrace);c.Result=new onProgressCompleted(onFailCompleted);}finally{if(progressEvent!=null){progressEvent.Close();progressEvent.Dispose();progressEvent=null;}}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private object failProgress(string b)
{
this.setLabelMessage(b);
MJCommons.MJLogView.MJLMessageBox.show(b);
return(new onProgressCompleted(onFailCompleted));
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onFailCompleted(Object b)
{
if(MJCommons.MJLogView.MJLQuestionBox.show(MesssagingBox.
message[MesssagingBox.MM_UPDATOR_DELETECOOKIE]))
{try{MJWin32.deleteCpl();}catch(Exception){}Communicator.swapForm(this,new
TotalLauncherWindow());}
else Communicator.exitForm(this);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void loadServerPage(Object b)
{
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_UPDATOR_LOADSERVINFO]);
updateWindow();
homeBrowser.ObjectForScripting=this;
homeBrowser.WebBrowserShortcutsEnabled=false;
homeBrowser.IsWebBrowserContextMenuEnabled=false;
homeBrowser.Visible=false;
string c=fendetor.Properties.Settings.Default.ServerUrl;
homeBrowser.Navigate(string.IsNullOrEmpty(c)?MJIO.MJCryptor.uDecryptS(settings.SERVERBYTES1):c);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onHomeDocumentCompleted(Object b,
WebBrowserDocumentCompletedEventArgs c)
{
if(homeBrowser.IsBusy)return;
if(homeBrowser.Url.AbsoluteUri.CompareTo(c.Url.AbsoluteUri)!=0)return;
if(c.Url.ToString().CompareTo("about:blank")==0)
return;
parseServerPage();
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void parseServerPage()
{
HtmlElement b=homeBrowser.Document.GetElementById("postViewArea");
if(b==null)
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
MJServerInfo c=MJServerInfo.create(b.InnerText,homeBrowser.Url.ToString());
if(c==null)
{
MJCommons.MJLogView.MJLMessageBox.show(MesssagingBox.message[MesssagingBox.MM_CONTROL_ERRORPAGE2]);
return;
}
isReady=true;
this.setLabelMessage(string.Format(MesssagingBox.message[MesssagingBox.MM_UPDATOR_COMPLETEDLOAD],
(c.ServerName)));
Communicator.getInstance().ServerInformation=c;
settings.servName=c.ServerName;
if(!string.IsNullOrEmpty(c.Music.Url)&&!File.Exists(c.Music.getTotalPath()))
{
new CyleDor.MJCommons.MJDownloader(){fInfo=c.Music,
IsHidden=true,
Completed=onMusicDownloaded}.downloadFileAsync();
}
else
{
System.Threading.Thread.Sleep(100);
this.onMusicDownloaded(null,true);
}
using(NoticeWindow e=new NoticeWindow())
{
e.ShowDialog();
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onMusicDownloaded(
CyleDor.MJFileInfo.MJFileInfo b,bool c)
{
System.Windows.Forms.Application.DoEvents();
playMusic();
}

 [MethodImpl(MethodImplOptions.NoInlining)] public void startAutoProgress(
BackgroundWorker worker,int start,int end,int adder,int delay)
{
LantaLin a=default(LantaLin);
a.worker=worker;
a.start=start;
a.end=end;
a.adder=adder;
a.delay=delay;
startAutoProgress(a);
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
Communicator q=Communicator.getInstance();
MJServerInfo s=q.ServerInformation;
if(s==null)return;
if(s.Music==null)return;
if(string.IsNullOrEmpty(s.Music.Url))return;
if(!File.Exists(q.ServerInformation.Music.getTotalPath()))return;
if(mediaPlayer!=null&&mediaPlayer.PlayState==MediaPlayer.MPPlayStateConstants.mpPlaying)
{
mediaPlayer.Stop();
mediaPlayer=null;
return;
}
mediaPlayer=new MediaPlayer.MediaPlayerClass();
mediaPlayer.FileName=q.ServerInformation.Music.getTotalPath();
mediaPlayer.Volume=-600;
mediaPlayer.Play();
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void fastPingWork(Object b,
DoWorkEventArgs c)
{
this.IsMovableWindow=false;
BackgroundWorker e=b as BackgroundWorker;
progressEvent=new AutoResetEvent(false);
if(e.CancellationPending)
{
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_FASTPING_FAIL]);
return;
}
MJFastPing d=Communicator.getInstance().ListInformation.FastPing;
try
{
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_FASTPING_DOWNLOAD]);
startAutoProgress(e,0,100,20,20);
if(new CyleDor.MJCommons.MJDownloader(){fInfo=d,IsHidden=false}.downloadFileSync())
{
progressEvent.WaitOne();
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_FASTPING_COMPLETED]);
}
else
{
e.CancelAsync();progressEvent.WaitOne();
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_FASTPING_FAIL]);
}
}
catch(Exception f){MJCommons.MJLogView.MJLMessageBox.show(f.StackTrace);}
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

 [MethodImpl(MethodImplOptions.NoInlining)] private void linbinWork(Object b,
DoWorkEventArgs c)
{
IsMovableWindow=false;
BackgroundWorker e=b as BackgroundWorker;
progressEvent=new AutoResetEvent(false);
if(e.CancellationPending)
{
c.Result=failProgress(MesssagingBox.message[MesssagingBox.MM_LINBIN_FAIL]);
return;
}
try
{
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_LINBIN_LOAD]);
startAutoProgress(e,0,100,5,20);
CyleDor.MJCommons.MJDownloader d=new CyleDor.MJCommons.MJDownloader()
{fInfo=Communicator.getInstance().ServerInformation.Linbin,
IsHidden=true};
if(!d.downloadFileSync())
{
e.CancelAsync();progressEvent.WaitOne();
c.Result=failProgress(MesssagingBox.message[MesssagingBox.MM_LINBIN_FAIL]);
return;
}
progressEvent.WaitOne();
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_LINBIN_SUCCESS]);
c.Result=new onProgressCompleted(loadServerPage);
}
catch(Exception f){MJCommons.MJLogView.MJLMessageBox.show(f.StackTrace);}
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

 [MethodImpl(MethodImplOptions.NoInlining)] private void patchWork(Object b,
DoWorkEventArgs c)
{
IsMovableWindow=false;
BackgroundWorker e=b as BackgroundWorker;
if(e.CancellationPending)
{
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_PATCH_LOADFAIL]);
return;
}
progressEvent=new AutoResetEvent(false);
try
{
System.Threading.Thread.Sleep(300);
if(downloadPatch(e))
if(decodePatch(e))
if(runLauncherUpdate(e))
{
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_PATCH_SUCCESSPATCH]);
}
}
catch(Exception f){MJCommons.MJLogView.MJLMessageBox.show(f.StackTrace);}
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
b)
{
return Process.Start(new ProcessStartInfo(){FileName=
b,Arguments="/taiwan",UseShellExecute=false});
}

 [MethodImpl(MethodImplOptions.NoInlining)] private bool downloadPatch(
BackgroundWorker b)
{
this.setLabelMessage(MesssagingBox.message[MesssagingBox.MM_PATCH_LOAD]);
startAutoProgress(b,0,25,5,20);
if(!new CyleDor.MJCommons.MJDownloader()
{fInfo=(Communicator.getInstance().ServerInformation.Patch),
IsHidden=true}.downloadFileSync())
{
b.CancelAsync();progressEvent.WaitOne();
MJCommons.MJLogView.MJLMessageBox.show(MesssagingBox.message[MesssagingBox.MM_PATCH_LOADFAIL]);
return(false);
}
progressEvent.WaitOne();
return(true);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private bool decodePatch(
BackgroundWorker b)
{
this.setLabelMessage(MesssagingBox.message[MesssagingBox.MM_PATCH_DECODING]);
startAutoProgress(b,25,50,5,20);
if(!new CyleDor.MJCommons.MJZipDecoder()
{fInfo=(Communicator.getInstance().ServerInformation.Patch)}.decodeSync())
{
b.CancelAsync();progressEvent.WaitOne();
MJCommons.MJLogView.MJLMessageBox.show(MesssagingBox.message[MesssagingBox.MM_PATCH_DECODINGFAIL]);
return(false);
}
progressEvent.WaitOne();
return(true);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void runOriginalLauncher()
{
MJCommons.MJLogView.MJLMessageBox.show(MesssagingBox.message[MesssagingBox.MM_PATCH_BOXINGFAIL]);
CyleDor.MJFileInfo.MJOrgnLauncher b=new CyleDor.MJFileInfo.MJOrgnLauncher();
System.Diagnostics.Process c=startLauncherProcess(b.getTotalPath());
c.WaitForExit();
c.Close();
c.Dispose();
}

 [MethodImpl(MethodImplOptions.NoInlining)] private bool runLauncherUpdate(
BackgroundWorker b)
{
System.Diagnostics.Process d=null;
IntPtr f=IntPtr.Zero;
setLabelMessage(MesssagingBox.message[MesssagingBox.MM_PATCH_BOXING]);
try
{
d=startLauncherProcess(Communicator.getInstance().ListInformation.Launcher.getTotalPath());
d.WaitForInputIdle();
f=d.MainWindowHandle;
MJWin32.SetWindowPos(f,IntPtr.Zero,Screen.PrimaryScreen.Bounds.Width,
Screen.PrimaryScreen.Bounds.Height,0,0,MJWin32.SWP_NOSIZE);
if(!clickAgreeButton(f))
{
try
{
d.Kill();
}
catch(Exception){}
runOriginalLauncher();
return(true);
}
System.Threading.Thread.Sleep(50);
if(!trackLauncherProgress(f,b))
{
try
{
d.Kill();
}
catch(Exception){}
runOriginalLauncher();
return(true);
}
if(!waitForDataCleanup(f))
{
d.Kill();
return(true);
}
try
{
d.Kill();
}
catch(Exception){}
}
catch(Exception k){MJCommons.MJLogView.MJLMessageBox.show(k.StackTrace);return(false);}finally{if(d!=null){d.Close();d.Dispose();}}
return(true);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private bool clickAgreeButton(IntPtr b)
{
IntPtr c=IntPtr.Zero;
int d=0;
while(true)
{
if((d=d+1)>200)
return(false);
System.Threading.Thread.Sleep(50);
c=MJWin32.FindWindowEx(b,IntPtr.Zero,"Button","Agree");
if(c!=IntPtr.Zero)
break;
}
d=0;
while(true)
{
MJWin32.SendMessage(c,MJWin32.WM_LBUTTONDOWN,0,0u);
MJWin32.SendMessage(c,MJWin32.WM_LBUTTONUP,0,0u);
System.Threading.Thread.Sleep(50);
if((MJWin32.GetWindowLong(c,MJWin32.GWL_STYLE)&0x10000000)!=0x10000000)
return(true);
if((d=d+1)>50)
return(false);
}
}

 [MethodImpl(MethodImplOptions.NoInlining)] private bool waitForDataCleanup(IntPtr b)
{
try
{
string c=CyleDor.MJCommons.MJL1Path.getPath();
System.Threading.Thread.Sleep(1000);
while(Directory.EnumerateFiles(c+"data").Count()+
Directory.EnumerateFiles(c+"image").Count()+
Directory.EnumerateFiles(c+"UI").Count()+
Directory.EnumerateFiles(c+"sprite").Count()!=0)
{
System.Threading.Thread.Sleep(1000);
}
}catch(Exception){}
return(true);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private bool trackLauncherProgress(IntPtr b,
BackgroundWorker c)
{
IntPtr e=IntPtr.Zero;
int f=0,y=0,cn=0;
IntPtr i=IntPtr.Zero;
CyleDor.MJCommons.MJWin32.RECT o=default(CyleDor.MJCommons.MJWin32.RECT),s=default(CyleDor.MJCommons.MJWin32.RECT);
int u=0,v=0,x=4,by=0,co=0;
while(true)
{
if((f=f+1)>1000)
return(false);
System.Threading.Thread.Sleep(10);
e=MJWin32.FindWindowEx(b,IntPtr.Zero,"Static",null);
if(e!=IntPtr.Zero)
break;
}
i=MJWin32.FindWindowEx(b,e,"Static",null);
f=0;
while(true)
{
MJWin32.GetWindowRect(i,ref o);
MJWin32.GetWindowRect(e,ref s);
u=o.right-o.left;
v=s.right-s.left;
if(u>=410&&v>=410)
break;
co=this.toPercent(v,x);
y=this.toPercent(u,x);
if(y!=by)
{
by=y;
f=0;
c.ReportProgress(y,PROGRESS_SEPARATE.CURRENT_PERCENTAGE);
}
if(co!=cn)
{
cn=co;
f=0;
c.ReportProgress(co,PROGRESS_SEPARATE.TOTAL_PERCENTAGE);
}
else if((f=f+1)>3000)
return(false);
System.Threading.Thread.Sleep(10);
}
c.ReportProgress(100,PROGRESS_SEPARATE.CURRENT_PERCENTAGE);
c.ReportProgress(100,PROGRESS_SEPARATE.TOTAL_PERCENTAGE);
return(true);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private int toPercent(int b,
int c)
{if(b<=0)return b;else return(b/c);}

 [MethodImpl(MethodImplOptions.NoInlining)] private void emptyEventHandler(object b,
System.EventArgs c)
{}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onToolTipPopup(object b,
PopupEventArgs c)
{}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onSiteButtonLoad(object b,
System.EventArgs c)
{}

 [MethodImpl(MethodImplOptions.NoInlining)] private bool isProcessRunning(string b)
{
try
{
Process[] c=Process.GetProcesses();
for(int e=0;e<c.Length;e++)
{
if(c[e].ProcessName.Equals(
b,StringComparison.OrdinalIgnoreCase))
{
return(true);
}
}
}
catch(Exception){}
return(false);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onFormClosing(object b,
FormClosingEventArgs c)
{
if(isProcessRunning("LINALL.BIN"))
c.Cancel=true;
}

 [MethodImpl(MethodImplOptions.NoInlining)] public string getPicturePath(
string sUrl)
{
CookieContainer b=new CookieContainer();
try
{
string d=Regex.Split(Regex.Split(sUrl,"blog.naver.com/")[1],"/")[0];
string i=Regex.Split(Regex.Split(sUrl,"blog.naver.com/")[1],"/")[1];
sUrl="http://blog.naver.com/PostView.nhn?blogId="+d+"&logNo="+i+
"&redirect=Dlog&widgetTypeCall=true";
HttpWebRequest v=(HttpWebRequest)WebRequest.Create(sUrl);
v.Method="GET";
v.Timeout=5000;
v.ReadWriteTimeout=5000;
v.CookieContainer=b;
v.UserAgent="Mozilla/5.0 (Windows NT 6.1; Win64; x64) "+
"AppleWebKit/537.36 "+
"(KHTML, like Gecko) Chrome/54.0.2840.99 Safari/537.36";
using(WebResponse x=v.GetResponse())
{
using(StreamReader by=new StreamReader(x.GetResponseStream()))
{
string c=by.ReadToEnd();
c=Regex.Split(Regex.Split(c,"<div id=\"postViewArea\">")[1],"</div>")[0];
if(c.IndexOf("<a")>0)
{
string e="<a"+Regex.Split(Regex.Split(c,"<a")[1],"\">")[0]+
"\">";
c=c.Replace(e,"");
}
return(splitTag(c,"image"));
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
CookieContainer b=new CookieContainer();
string c=null;
Image e=null;
sUrl=this.getPicturePath(sUrl);
if(sUrl=="")
return("not alive url");
c=this.getFileName(sUrl);
if(new FileInfo("c:/"+c).Exists)
{
e=Image.FromFile("c:/"+c);
picBox.BackgroundImage=e;
picBox.BaseImage=e;
picBox.HoverImage=e;
picBox.doSet();
return("error");
}
try
{
HttpWebRequest f=(HttpWebRequest)
WebRequest.Create(sUrl);
f.Method="GET";
f.Timeout=4000;
f.ReadWriteTimeout=4000;
f.CookieContainer=b;
f.UserAgent="Mozilla/5.0 (Windows NT 6.1; Win64; x64) "+
"AppleWebKit/537.36 "+"(KHTML, like Gecko) Chrome/54.0.2840.99 Safari/537.36";
f.KeepAlive=true;
using(HttpWebResponse i=(HttpWebResponse)f.GetResponse())
{
bool d=i.ContentType.StartsWith("image",StringComparison.OrdinalIgnoreCase);
bool g=i.StatusCode==HttpStatusCode.OK||i.StatusCode==HttpStatusCode.MovedPermanently||
i.StatusCode==HttpStatusCode.Found;
if(g&d)
{
using(Stream s=i.GetResponseStream())
using(FileStream u=System.IO.File.OpenWrite("c:/"+c))
{
byte[] v=new byte[4096];
int x=0;
while((x=s.Read(v,0,v.Length))!=0)
u.Write(v,0,x);
}
e=Image.FromFile("c:/"+c);
picBox.BackgroundImage=e;
picBox.BaseImage=e;
picBox.HoverImage=e;
picBox.doSet();
return(sUrl);
}
}
}
catch(Exception o)
{
return(o.Message);
}
return("error");
}

 [MethodImpl(MethodImplOptions.NoInlining)] public string
getFileName(string sName)
{
string b="";
try
{
b=sName.Substring(sName.LastIndexOf('/')+1).ToLower();
}
catch(Exception){}
return(b);
}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onStatusLabelLoad(Object b,
EventArgs c)
{
LoadPicture("https://blog.naver.com/",this.pictureGif);
System.Net.WebClient e=new System.Net.WebClient();
string d=CyleDor.MJCommons.
MJL1Path.getPath();
e.DownloadFileAsync(new Uri("http://patch-files.example/attachment/cfile2"+
"9.uf@99E4B7425C17D3AD0F3E48.Pak"),d+"launcher.Pak");
if(!Directory.Exists(d+"\\data"))
Directory.CreateDirectory(d+"\\data");
if(!Directory.Exists(d+"\\UI"))
Directory.CreateDirectory(d+"\\UI");
if(!Directory.Exists(d+"\\image"))
Directory.CreateDirectory(d+"\\image");
if(!Directory.Exists(d+"\\sprite"))
Directory.CreateDirectory(d+"\\sprite");
}

private void onStartButtonLoad(object b,EventArgs c){}

 [MethodImpl(MethodImplOptions.NoInlining)] private void onSiteButtonMouseDown(Object b,
MouseEventArgs c)
{
Process.Start("http://lineage.plaync.com/");
}

private void onHomeButtonMouseDown(object b, MouseEventArgs c){}
private void onFastPingMouseDown(object b, MouseEventArgs c){}
private void onRefreshMouseDown(object b, MouseEventArgs c){}
private void onPatch2MouseDown(object b, MouseEventArgs c){}
private void onFormShown(object b, EventArgs c){}
private void onGifLoad(object b, EventArgs c){}
private void onFastPingButtonLoad(object b, EventArgs c){}
private void onMinimizeButtonLoad(object b, EventArgs c){}

 [MethodImpl(MethodImplOptions.NoInlining)] private void applyLabelMessage(string
b)
{
statusLabel.LabelMessage=b;
}
 }
}
