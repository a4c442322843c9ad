/*
 * Base for update steps, each started with the UI pair, reporting completion through isDone and a
 * message in error, which is empty by default.
 */
namespace Assets.Scripts.Logic.Update
{
    public abstract class FlowBase
    {
        public bool isDone;
        public string error;

        protected FlowBase()
        {
            this.error = string.Empty;
        }

        public abstract void Start(ILaunchUI launchUI, IUpdateUI updateUI);

        public virtual void Stop()
        {
        }

        public virtual void Tick()
        {
        }
    }
}
