using DORVINIX.Xml;
using DORVINIX.UI;

namespace DORVINIX.Tasks
{
	/// <summary>
	/// The status of a task.
	/// </summary>
	public enum TaskStatus : int
	{
		/// <summary>
		/// The task is incomplete.
		/// </summary>
		Incomplete = 0,
		/// <summary>
		/// The task is in progress.
		/// </summary>
		InProgress = 1,
		/// <summary>
		/// The task is complete.
		/// </summary>
		Complete = 2
	}
}
