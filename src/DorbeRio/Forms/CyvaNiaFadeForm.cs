/*
 * Fades the form's opacity in or out on a BackgroundWorker and can turn a close request into a
 * fade-out that ends in a real close. fadeWindow picks the direction, clamps the step and delay,
 * sets isFading and starts the worker. The worker loops push CurrentOpacity to the window once per
 * step. The completion handlers clear isFading, and the close handler calls Close again once
 * opacity is zero. doLoadFadeIn fades in from 0 to 255 at most once per instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

namespace CyleDor.DorbeRio.Forms
{
    public class CyvaNiaFadeForm : CyvaNiaForm
    {
        private bool isFading = false;

        /// <summary>
        /// 생성자
        /// </summary>
        public CyvaNiaFadeForm()
        {
            // Set before InitializeComponent, which attaches autoFadeClose to FormClosing.
            IsAutoFading = true;
            InitializeComponent();
            initialize();
            IsMovableWindow = true;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CyvaNiaFadeForm
            // 
            this.ClientSize = new System.Drawing.Size(978, 723);
            this.Name = "CyvaNiaFadeForm";
            FormClosing += autoFadeClose;
            this.Load += new System.EventHandler(this.CyvaNiaFadeForm_Load);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Fading Work를 실행합니다.
        /// </summary>
        /// <param name="args">Fading Arguments</param>
        public void fadeWindow(CyvaNiaFadeArgs args)
        {
            BackgroundWorker bw = new BackgroundWorker();

            // A start above the end fades out; an equal or lower start fades in.
            bw.DoWork += args.startOpacity > args.endOpacity ? new DoWorkEventHandler(doFadeOutWork) :
                new DoWorkEventHandler(doFadeInWork);

            bw.WorkerSupportsCancellation = true;

            // The step is raised to at least 1 and the delay to at least 10 ms, so the loops
            // always advance and never spin without pausing.
            if (args.transValue < 1)
            {
                args.transValue = 1;
            }
            if (args.fadingDelay < 10)
            {
                args.fadingDelay = 10;
            }

            if (args.handler != null)
            {
                bw.RunWorkerCompleted += args.handler;
            }

            // Set before the worker starts, so doLoadFadeIn and autoFadeClose see the fade as
            // already running.
            isFading = true;
            bw.RunWorkerAsync(args);
        }

        protected void doFadeInWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                CyvaNiaFadeArgs args = (CyvaNiaFadeArgs)e.Argument;
                int curr = args.startOpacity;

                // The end value is inclusive: 0 to 255 in steps of 5 draws 52 frames (0, 5, ...,
                // 255), about 520 ms or more in total.
                while (curr <= args.endOpacity)
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        break;
                    }

                    CurrentOpacity = curr;
                    // Invoke runs SelectBitmap on the UI thread and waits for it before the worker
                    // sleeps.
                    this.Invoke(new Action<Image>(SelectBitmap), this.BackgroundImage);
                    Thread.Sleep(args.fadingDelay);
                    curr += args.transValue;
                }
            }
            catch (Exception ex)
            {
                // Errors are caught here, so the worker finishes normally and shows the stack
                // trace in a message box.
                CyleDor.MJCommons.MJLogView.MJLMessageBox.show(ex.StackTrace);
            }
        }

        protected void doFadeOutWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                CyvaNiaFadeArgs args = (CyvaNiaFadeArgs)e.Argument;
                int curr = args.startOpacity;

                // Counts down to the end value inclusive: 255 to 0 in steps of 5 ends on a frame
                // at exactly 0.
                while (curr >= args.endOpacity)
                {
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    CurrentOpacity = curr;
                    updateWindow();
                    Thread.Sleep(args.fadingDelay);
                    curr -= args.transValue;
                }

            }
            catch (Exception ex)
            {
                CyleDor.MJCommons.MJLogView.MJLMessageBox.show(ex.StackTrace);
            }
        }

        /// <summary>
        /// Guards doLoadFadeIn so the automatic fade-in starts at most once per form.
        /// </summary>
        bool startFadein = false;

        private void CyvaNiaFadeForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        ///  FadeIn 을 실행합니다.
        /// </summary>
        protected void doLoadFadeIn()
        {
            if (IsAutoFading == false)
            {
                return;
            }
            if (startFadein == true)
            {
                return;
            }
            if (isFading == true)
            {
                return;
            }
            startFadein = true;
            CyvaNiaFadeArgs args = new CyvaNiaFadeArgs();
            args.startOpacity = 0;
            args.endOpacity = 255;
            args.transValue = 5;
            args.fadingDelay = 10;

            args.handler = new RunWorkerCompletedEventHandler(onFadeInCompleted);
            fadeWindow(args);

        }

        private void autoFadeClose(object sender, FormClosingEventArgs e)
        {
            if (isFading == true)
            {
                return;
            }

            if (!IsAutoFading)
            {
                return;
            }

            // A form already at zero opacity is allowed to close, which is how the Close call in
            // closeCompleted gets through.
            if (CurrentOpacity <= 0)
            {
                return;
            }

            CyvaNiaFadeArgs args = new CyvaNiaFadeArgs();
            args.startOpacity = 255;
            args.endOpacity = 0;
            args.transValue = 5;
            args.fadingDelay = 10;

            args.handler = new RunWorkerCompletedEventHandler(closeCompleted);
            fadeWindow(args);
            // Cancels this close; closeCompleted closes the form after the fade-out ends.
            e.Cancel = true;
        }

        private void closeCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Must be zero before Close so that autoFadeClose lets the second close proceed.
            CurrentOpacity = 0;
            isFading = false;
            Close();
        }

        protected virtual void onFadeInCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Makes the form fully opaque if the loop stopped short, such as a step of 7 that ends
            // at 252.
            if (CurrentOpacity < 255)
            {
                CurrentOpacity = 255;
                updateWindow();
            }
            isFading = false;
        }


        /// <summary>
        /// Fading 중인지 확인합니다.
        /// </summary>
        public bool IsFading
        {
            get
            {
                return isFading;
            }
        }


        bool isAutoFading = false;
        /// <summary>
        /// 창이 열리고 닫힐 때 자동으로 Fading을 진행할 지 여부를 설정합니다.
        /// </summary>
        public bool IsAutoFading
        {
            get
            {
                return isAutoFading;
            }
            set
            {
                isAutoFading = value;
            }
        }
    }
}
