/*
 * Four bitmaps read by name from the assembly's embedded resources on each property read.
 */
using System.Drawing;
using System.Resources;

namespace PxmlGen.Properties
{
	// The images of Resources.resx, embedded under the project's root namespace.
	internal class Resources
	{
		/// <summary>
		/// The base name must match the embedded resource, not this class's namespace; a name not
		/// found yields a null bitmap.
		/// </summary>
		static readonly ResourceManager rm = new ResourceManager("WelroTix.Properties.Resources", typeof(Resources).Assembly);

		internal static Bitmap progress2 { get { return (Bitmap)rm.GetObject("progress2"); } }
		internal static Bitmap hundegger2 { get { return (Bitmap)rm.GetObject("hundegger2"); } }
		internal static Bitmap bandinactive { get { return (Bitmap)rm.GetObject("bandinactive"); } }
		internal static Bitmap bandactive { get { return (Bitmap)rm.GetObject("bandactive"); } }
	}
}
