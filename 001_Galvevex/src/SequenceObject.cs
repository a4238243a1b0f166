/*
 * Abstract step held by a Sequence: subclasses implement Begin, and End notifies whichever Parent
 * is set at call time, doing nothing when it is null.
 */
namespace Galvevex
{
    public abstract class SequenceObject
    {
        private Sequence fParent;
        
        public SequenceObject(Sequence parent){
            fParent = parent;
        }

        public Sequence Parent
        {
            get { return fParent; }
            set { fParent = value; }
        }

        public virtual void End()
        {
            if (Parent != null)
                fParent.NotifyEnding(this);
        }

        public abstract void Begin();
    }
}
