/*
 * Pairs a name with one Selection as a plain serializable holder; neither property checks its
 * value, so both may be null.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using CATMA_BackEnd.SelectionManagement;

namespace CATMA_BackEnd.GroupManagement
{
    /// <summary>
    /// Binary serialization of a Group also requires its Selection to be serializable.
    /// </summary>
    [Serializable]
    public class Group
    {
        private string name;
        public string Name {
            get { return this.name; }
            set { this.name = value; }
        }

        private Selection selection;
        public Selection Selection
        {
            get { return this.selection; }
            set { this.selection = value; }
        }
    }
}
