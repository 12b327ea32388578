/*
 * Gathers container controls and later has each link its children in a single pass. As a singleton
 * registration, every resolver shares one list.
 */
using Autofac;
using Common;
using System.Collections.Generic;

namespace ContainerControl
{
    public interface IContainerLinkChildren
    {
        void Add(ContainerControl control);
        void Clear();
        void Link();
    }

    [Register(Singleton = true)]
    public class ContainerLinkChildren : IContainerLinkChildren
    {
        protected List<ContainerControl> _containerList = new List<ContainerControl>();

        public void Add(ContainerControl control)
        {
            // Duplicates are kept, so a control added twice is linked twice.
            this._containerList.Add(control);
        }

        public void Clear()
        {
            this._containerList.Clear();
        }

        public void Link()
        {
            foreach(var container in this._containerList)
            {
                // Containers link in the order they were added; Clear must be called to drop
                // earlier entries before a new round.
                container.LinkChild();
            }
        }
    }
}
