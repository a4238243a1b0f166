/*
 * Splits a backslash-separated path into a chain of groups, one per segment. Each group links to
 * its parent and its single child. The public constructor starts at depth 0, and each level builds
 * the next recursively with the same split segments until the last segment is reached. Every group
 * in a chain stores the whole trimmed path as PathToLeaf. Equality and hashing use only that path,
 * so all groups of one chain compare equal.
 */
using System;

namespace DORVINIX.Core
{
    public class Group
    {
		private Group fParent;
		private Group fChild;
		
		private string fName;
		private string fPathFromRoot;
		private string fPathToLeaf;
		
		private int fDepth;
		private int fLeafDepth;

		private bool fHasParent;
		private bool fHasChild;
		
		public Group(Group parent, string fullPath, int depth, string[] branches)
		{
			// Trim leading and trailing white space
			fullPath = fullPath.Trim();

			if (branches == null)
				branches = fullPath.Split('\\');
			
			// LeafDepth is the depth of the last segment: "a\b\c" has three segments and a leaf
			// depth of 2.
			fLeafDepth = branches.Length - 1;
			
			fHasParent = (parent == null ? false : true);
			fParent = parent;
			fDepth = depth;
			int start = 0;
			// Skips the earlier segments plus one separator each. For "a\b\c" at depth 2, start =
			// 2 + 2 = 4 and end = 5, so Name is "c" and PathFromRoot is "a\b\c". At depth 1, Name
			// is "b" and PathFromRoot is "a\b".
			for(int i = 0; i < depth; i ++)
			{
				start += branches[i].Length + 1;
			}
			int end = start + branches[fDepth].Length;
			
			fName = fullPath.Substring(start, end - start);
			fPathFromRoot = fullPath.Substring(0, end);
			fPathToLeaf = fullPath;
			// Recurses while segments remain, so the chain holds one group per segment.
			if(fDepth + 1 < branches.Length)
			{
				fChild = new Group(this, fullPath, depth + 1, branches);
				fHasChild = true;
			}
			else
			{
				fChild = null;
				fHasChild = false;
			}	
		}
		public Group(string fullPath)
			: this(null, fullPath, 0, null)
		{
		}
		public Group Parent
		{
			get
			{
				return fParent;
			}
		}
		public Group Child
		{
			get
			{
				return fChild;
			}
		}
		public string Name
		{
			get
			{
				return fName;
			}
		}
		public string PathToLeaf
		{
			get
			{
				return fPathToLeaf;
			}
		}
		public string PathFromRoot
		{
			get
			{
				return fPathFromRoot;
			}
		}
		public int Depth
		{
			get
			{
				return fDepth;
			}
		}
		public int LeafDepth
		{
			get
			{
				return fLeafDepth;
			}
		}
		public bool HasParent
		{
			get
			{
				return fHasParent;
			}
		}
		public bool HasChild
		{
			get
			{
				return fHasChild;
			}
		}
        public override bool Equals(object obj)
        {
            return obj is Group && this.PathToLeaf.Equals(((Group)obj).PathToLeaf);
        }
        /// <summary>
        /// Hashes the path that Equals compares, so equal groups hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return fPathToLeaf.GetHashCode();
        }
    }
}
