using System;

namespace Galvevex
{
	//Implements a sequence of event calls
	public abstract class Sequence 
	{			
		public event EventHandler Progressed;
		public event EventHandler Ended;

		public Sequence()
		{		
			fObjects = new SequenceObjectCollection();
		}

		//objects that want sequence events can ask to be included in the sequence
		public virtual void AddObject(SequenceObject obj) 
		{			
			fObjects.Add( obj );
		}

		//objects that want to be non-persistent can remove themselves from the sequence
		public virtual void RemoveObject(SequenceObject obj) 
		{
			fObjects.Remove( obj );
		}

		/// <summary>
		/// With no first object nothing starts and no event is raised. Ended then needs a Next call
		/// to fire.
		/// </summary>
		public virtual void Begin() 
		{				
			fCurrentObject = FirstObject();

			if( fCurrentObject != null ) 
			{
				fCurrentObject.Begin();
			}
		}

		/// <summary>
		/// Progressed fires while fCurrentObject is still the object that just finished. Ended
		/// fires only when NextObject returns null, so a handler there can't tell which object was
		/// last.
		/// </summary>
		public void Next() 
		{									
			if( Progressed != null ) 
			{
				Progressed( this, new EventArgs() );
			}
			
			fCurrentObject = NextObject();
			
			if( fCurrentObject != null ) 
			{				
				fCurrentObject.Begin();
			}
			else 
			{
				if( Ended != null ) 
				{
					Ended( this, new EventArgs() );
				}
			}
		}
		
		/// <summary>
		/// Returns a fresh array, so callers can't add to or reorder the sequence's own list
		/// through it.
		/// </summary>
		public SequenceObject[] GetObjects() 
		{
			SequenceObject[] tmp = new SequenceObject[fObjects.Count];
			for( int i=0; i<tmp.Length; i++ ) 
			{
				tmp[i] = fObjects[i];			
			}
			return tmp;
		}

		public abstract void NotifyEnding(SequenceObject obj);
		
		public abstract SequenceObject FirstObject();		
		public abstract SequenceObject NextObject();
		
		protected SequenceObjectCollection	fObjects;
		protected SequenceObject				fCurrentObject;				
	}
}
