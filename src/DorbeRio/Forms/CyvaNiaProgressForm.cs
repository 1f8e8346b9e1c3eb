using CyleDor.DorbeRio.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace CyleDor.DorbeRio.Forms
{
    /// <summary>
    /// Shows two image bars whose widths track progress: the upper one for the current step and the
    /// lower one for the whole job.
    /// </summary>
    public class CyvaNiaProgressForm : CyvaNiaForm
    {
        protected AutoResetEvent _evt;
        private BackgroundWorker _worker;
        protected DorbeRioTick mbcNowTick;
        protected DorbeRioTick mbcTotalTick;
        /// <summary>
        /// Pixels per percent, i.e. one hundredth of the bar image width. A 418 px image gives
        /// 4.18, so 50% becomes 209 px.
        /// </summary>
        private double _unitX;

        public CyvaNiaProgressForm() : base()
        {
            this.InitializeComponent();
            // Both bars start empty so nothing shows before the first report.
            this.mbcNowTick.Width = 0;
            this.mbcTotalTick.Width = 0;
            this.initialize();

            this.IsMovableWindow = false;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CyvaNiaProgressForm));
            this.mbcNowTick = new DorbeRioTick();
            this.mbcTotalTick = new DorbeRioTick();
            this.SuspendLayout();
            // 
            // mbcNowTick
            // 
            this.mbcNowTick.BackColor = System.Drawing.Color.Transparent;
            this.mbcNowTick.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.mbcNowTick.Location = new System.Drawing.Point(48, 129);
            this.mbcNowTick.Name = "mbcNowTick";
            this.mbcNowTick.OnMouseEnterNotify = null;
            this.mbcNowTick.OnMouseLeaveNotify = null;
            this.mbcNowTick.Size = new System.Drawing.Size(418, 15);
            this.mbcNowTick.TabIndex = 0;
            // 
            // mbcTotalTick
            // 
            this.mbcTotalTick.BackColor = System.Drawing.Color.Transparent;
            this.mbcTotalTick.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.mbcTotalTick.Location = new System.Drawing.Point(48, 157);
            this.mbcTotalTick.Name = "mbcTotalTick";
            this.mbcTotalTick.OnMouseEnterNotify = null;
            this.mbcTotalTick.OnMouseLeaveNotify = null;
            this.mbcTotalTick.Size = new System.Drawing.Size(418, 15);
            this.mbcTotalTick.TabIndex = 1;
            // 
            // CyvaNiaProgressForm
            // 
            this.ClientSize = new System.Drawing.Size(978, 723);
            this.Controls.Add(this.mbcTotalTick);
            this.Controls.Add(this.mbcNowTick);
            this.Name = "CyvaNiaProgressForm";
            this.Load += new System.EventHandler(this.CyvaNiaProgressForm_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Begins to execute a specified event handler asynchronously.
        /// </summary>
        /// <param name="handler">The event handler, which is invoked when the asynchronous background operation is executed.</param>
        public void doProgress(DoWorkEventHandler handler)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += handler;
            this.doProgress(worker);
        }

        /// <summary>
        /// Begins to execute the current event handler asynchronously.
        /// </summary>
        /// <param name="worker">An instance of the <see cref="System.ComponentModel.BackgroundWorker"/> class.</param>
        public void doProgress(BackgroundWorker worker)
        {
            this._worker = worker;
            // These must be set before RunWorkerAsync, because ReportProgress and CancelAsync
            // throw on a worker that does not allow them.
            this._worker.WorkerReportsProgress = true;
            this._worker.WorkerSupportsCancellation = true;
            // Handlers are added on every call, so passing the same worker again makes each event
            // arrive once more.
            this._worker.ProgressChanged += new ProgressChangedEventHandler(progressChanged);
            this._worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(progressCompleted);
            this._worker.RunWorkerAsync();
        }

        /// <summary>
        /// Occurs when fetured image loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CyvaNiaProgressForm_Load(object sender, EventArgs e)
        {
            // Computed once, and only when the bar has an image. Without one it stays 0, so every
            // report collapses both bars to width 0.
            if (this.mbcNowTick.BackgroundImage != null && this._unitX <= 0)
            {
                this._unitX = this.mbcNowTick.BackgroundImage.Width * 0.01;
            }
        }

        /// <summary>
        /// Occurs when progress report needed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void progressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Reports whose UserState is not a PROGRESS_SEPARATE value are ignored.
            if (!(e.UserState is PROGRESS_SEPARATE))
            {
                return;
            }

            try
            {
                DorbeRioTick blendingTick;

                // Any value other than CURRENT_PERCENTAGE drives the total bar.
                if ((PROGRESS_SEPARATE)e.UserState == PROGRESS_SEPARATE.CURRENT_PERCENTAGE)
                {
                    blendingTick = this.mbcNowTick;
                }
                else
                {
                    blendingTick = this.mbcTotalTick;
                }

                // Convert.ToInt32 rounds to the nearest integer. For example, 33% × 4.18 = 137.94
                // becomes 138 px.
                blendingTick.Width = Convert.ToInt32(e.ProgressPercentage * this._unitX);
                this.updateWindow();
            }
            catch (System.Exception)
            {
                // A failure while resizing cancels the worker, and autoProgress stops at its next
                // CancellationPending check.
                if (this._worker != null)
                {
                    this._worker.CancelAsync();
                }
            }
        }

        /// <summary>
        /// Occurs when progress completed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void progressCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only a result that is an onProgressCompleted delegate is invoked, and always with
            // null. A work that threw or was cancelled has no result to read.
            if (e.Error != null || e.Cancelled || e.Result == null)
            {
                return;
            }

            (e.Result as onProgressCompleted)?.Invoke(null);
        }

        /// <summary>
        /// Starts automatic progressing of fetured image.
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="adder"></param>
        /// <param name="delay"></param>
        public void startAutoProgress(BackgroundWorker worker, int start, int end, int adder, int delay)
        {
            LantaLin args = new LantaLin();
            args.worker = worker;
            args.start = start;
            args.end = end;
            args.adder = adder;
            args.delay = delay;
            this.startAutoProgress(args);
        }

        /// <summary>
        /// Starts automatic progressing of fetured image.
        /// </summary>
        /// <param name="args"></param>
        public void startAutoProgress(LantaLin args)
        {
            // Runs on a thread-pool thread rather than in DoWork. Reports only reach
            // progressChanged if the given worker was wired up by doProgress.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.autoProgress), args);
        }

        /// <summary>
        /// Invokes when automatic progressing called.
        /// </summary>
        /// <param name="obj"></param>
        protected void autoProgress(object obj)
        {
            this.autoProgress((LantaLin)obj);
        }

        /// <summary>
        /// Invokes when automatic progressing called.
        /// </summary>
        /// <param name="args"></param>
        protected void autoProgress(LantaLin args)
        {
            this.autoProgress(args.worker, args.start, args.end, args.adder, args.delay);
        }

        /// <summary>
        /// Invokes when automatic progressing called.
        /// </summary>
        /// <param name="worker"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="adder"></param>
        /// <param name="delay"></param>
        protected void autoProgress(BackgroundWorker worker, int start, int end, int adder, int delay)
        {
            int i;

            try
            {
                // adder must be positive, or the loops never end. With start 0, end 100, adder 10,
                // each total step sends 11 current reports, so it takes 11 × delay ms. The total
                // bar receives 0, 10, …, 100.
                for (int loop = start; loop <= end; loop += adder)
                {
                    if (worker.CancellationPending)
                    {
                        return;
                    }

                    // When 100 is not a multiple of adder, the current bar stops short. For
                    // example, adder 30 gives 0, 30, 60, 90.
                    for (i = 0; i <= 100; i += adder)
                    {
                        if (worker.CancellationPending)
                        {
                            return;
                        }

                        worker.ReportProgress(i, PROGRESS_SEPARATE.CURRENT_PERCENTAGE);
                        System.Threading.Thread.Sleep(delay);
                    }

                    // The total bar moves only after the current bar finishes its pass.
                    worker.ReportProgress(loop, PROGRESS_SEPARATE.TOTAL_PERCENTAGE);
                }
            }
            finally
            {
                // Signals on completion, cancellation or exception alike, so a thread waiting on
                // _evt is released.
                if (this._evt != null)
                {
                    this._evt.Set();
                }
            }
        }
    }
}
