/*
 * Base class for runtimes that an action engine runs. Its constructor widens the process-wide TLS
 * settings, and its virtual properties supply defaults that subclasses override: a 60-second
 * execution limit, a caption from the runtime type name, empty text fields, no edit password, and
 * a shared default icon.
 */
using System;
using System.Drawing;
using System.Net;
using RenneVo.Logging;

namespace RenneVo.Scripting.Actions
{
	public abstract class ActionRuntime
	{
		public ActionRuntime()
		{
            try
            {
                // The flags are ORed into the existing setting, so protocols already enabled stay
                // on; this runs on every instantiation and affects the whole process.
                var flags = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                ServicePointManager.SecurityProtocol |= flags;
            }
            catch (Exception ex)
            {
                // A failure is logged and swallowed, so building the runtime never fails because
                // of this step.
                Logger.Log("ActionEngine", "Failure setting TLS Settings: " + ex.Message);
            }
        }

		public virtual TimeSpan MaxTimeToExecute
		{
			get { return TimeSpan.FromSeconds(60); }
        }

        public virtual string Caption
        {
            get { return this.GetType().Name; }
        }

        public virtual string Description
        {
            get { return ""; }
        }

        public virtual string Publisher
        {
            get { return ""; }
        }

        public virtual string HelpURL
        {
            get { return ""; }
        }

		public virtual string PasswordForEdit
		{
			get { return null; }
		}

		public virtual bool HideActionWindow
		{
			get { return false; }
		}
	    
	    public virtual string Key
	    {
            // Built from the runtime's full type name, so each subclass gets its own key unless it
            // overrides this.
            get { return "http://rennevo.com/actions/" + this.GetType();}
	    }

        public virtual bool SkipActionSounds
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Empty by default, so buttons keep their standard setup unless a subclass changes it.
        /// </summary>
        public virtual void ConfigureButton(ButtonContext context)
        {
        }

        internal static Icon DefaultIcon
        {
            get { return Core.Properties.Resources.ActionIcon16; }
        }

        internal virtual Icon Icon
        {
            get { return DefaultIcon; }
        }
	}
}
