using System.ComponentModel;
using System.Timers;


namespace AuroraTray.source
{
    /* A class for cross thread operation using the system timer */

    public class CrossThreadOperation
    {
        public delegate void TestEventHandler(); //An eventhandler delegate declaration
        public event TestEventHandler TimerElapsed; // event declaration
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread pool thread, not the UI thread, which is
        /// why SyncObject is needed.
        /// </summary>
        protected Timer TestTimer = new Timer(); //creating new timer
        protected ISynchronizeInvoke SyncObject;//The object whose thread we sync with.

        public CrossThreadOperation(ISynchronizeInvoke SyncObject)
        {
            this.SyncObject = SyncObject;
            TestTimer.Elapsed += new ElapsedEventHandler(TestTimer_Elapsed);
            // Elapsed fires every 7 seconds once Go is called; AutoReset defaults to true, so it
            // repeats.
            TestTimer.Interval = 7000;
        }

        protected delegate void TickDelegate(object source, ElapsedEventArgs e);

        /*Invokes the assigned delegate so that it runs on whichever ever thread
         * the control referred to SyncObject was created on.
         */
        private void TestTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (SyncObject.InvokeRequired)
            {
                // Re-enters this same handler on the SyncObject thread, where InvokeRequired is
                // false, so TimerElapsed is only raised there.
                SyncObject.BeginInvoke(new TickDelegate(TestTimer_Elapsed), new object[] { sender, e });
            }
            else
            {
                if (TimerElapsed != null)//make sure the eventhhandler has been asigned an object
                    TimerElapsed();
            }

        }

        //starts the timing
        public void Go()
        {
            // Nothing here stops the timer again once enabled.
            TestTimer.Enabled = true;
        }


    }


}
