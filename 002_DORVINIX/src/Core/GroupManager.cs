/*
 * Holds a list of groups identified by their full paths. Join(Group) skips a group whose
 * PathToLeaf is already listed, while Join(string) and the string JoinAll add a new Group without
 * checking. LeaveGroup removes through List.Remove, which uses Group's overridden Equals, so it
 * removes the first listed group with the same path. ToString joins the paths through a
 * StringList.
 */
using System;
using System.Collections.Generic;

using Galvevex;

namespace DORVINIX.Core
{
	public class GroupManager
	{
		private List<Group> fGroups;
		public GroupManager()
		{
            fGroups = new List<Group>();
		}
		/// <summary>
		/// Returns the live list, so callers' changes affect this manager directly.
		/// </summary>
		public List<Group> Groups
		{
			get
			{
				return fGroups;
			}
		}
		public void Clear()
		{
			fGroups.Clear();
		}
		public void JoinAll(IEnumerable<string> fullPaths)
		{
			foreach(string fullPath in fullPaths)
			{
				this.Join(fullPath);
			}
		}
        public void JoinAll(IEnumerable<Group> groups)
        {
            foreach (Group group in groups)
            {
                this.Join(group);
            }
        }
		/// <summary>
		/// Adds the group only if no listed group has an identical PathToLeaf.
		/// </summary>
		public void Join(Group group)
		{
			foreach(Group myGroup in fGroups)
			{
				if(myGroup.PathToLeaf.Equals(group.PathToLeaf))
					return;
			}
			fGroups.Add(group);
		}
		public void Join(string fullPath)
		{
			fGroups.Add(new Group(fullPath));
        }
		public void LeaveGroup(Group group)
		{
			fGroups.Remove(group);
		}
		public override string ToString()
		{
			StringList list = new StringList();
			foreach(Group group in fGroups)
			{
				list.Add(group.PathToLeaf);
			}
			return list.StringRepresentation;
		}
        internal bool Contains(string fullPath)
        {
            foreach (Group group in fGroups)
            {
                if (group.PathToLeaf.Equals(fullPath)) return true;
            }
            return false;
        }
    }
}
