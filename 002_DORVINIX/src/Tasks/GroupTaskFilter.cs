using DORVINIX.Core;

namespace DORVINIX.Tasks
{
    /// <summary>
    /// Keeps the tasks that belong to at least one of the chosen groups. While no group is chosen
    /// every task passes.
    /// </summary>
    public class GroupTaskFilter : ITaskFilter
    {
        private GroupManager fGroupManager;

        public GroupTaskFilter()
        {
            fGroupManager = new GroupManager();
        }

        /// <summary>
        /// The chosen groups, held the way an item holds its own.
        /// </summary>
        public GroupManager GroupManager
        {
            get { return fGroupManager; }
        }

        /// <summary>
        /// A task belongs to a group when it holds the group's full path exactly, as the group
        /// nodes of the navigation tree count membership; a subgroup is not its parent.
        /// </summary>
        public bool PassesFilter(Task t)
        {
            if (fGroupManager.Groups.Count == 0)
                return true;
            foreach (Group group in fGroupManager.Groups)
            {
                if (t.GroupManager.Contains(group.PathToLeaf))
                    return true;
            }
            return false;
        }
    }
}
