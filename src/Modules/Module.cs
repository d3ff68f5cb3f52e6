/*
 * Base for modules that are loaded and unloaded in turn. Loaded tracks the state, and Load or
 * Unload throws when called in the wrong state. The proxy is taken from the shared model when the
 * module is built.
 */
using Cyvavio.Model;
using System;

namespace Cyvavio.Modules
{
    public class Module
    {
        protected static ModelLocator model = ModelLocator.GetInstance();
        protected ConnectionProxy proxy;
        public bool Loaded { get; private set; }

        public Module()
        {
            this.proxy = model.Proxy;
            this.Loaded = false;
        }

        public virtual void Load()
        {
            this.Load(null);
        }

        /// <summary>
        /// Load() passes null here. A second Load without an Unload in between throws, and so does
        /// Unload before Load.
        /// </summary>
        public virtual void Load(object data)
        {
            if (this.Loaded)
            {
                throw new Exception("Module cannot be loaded multiple times!");
            }
            this.Loaded = true;
        }

        public virtual void Unload()
        {
            if (!this.Loaded)
            {
                throw new Exception("Module have to be loaded first!");
            }
            this.Loaded = false;
        }
    }
}
