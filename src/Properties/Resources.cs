namespace Bridarex.Properties {
	using System.Drawing;
	using System.Resources;

	/// <summary>
	/// The state icons of the subject grid, read from Resources.resx.
	/// </summary>
	internal class Resources {
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager {
			get {
				if(resourceMan == null) {
					resourceMan = new ResourceManager("Bridarex.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>A listed thread without a log.</summary>
		internal static Icon txtfiles51_0 {
			get { return (Icon)ResourceManager.GetObject("txtfiles51_0"); }
		}

		/// <summary>A listed thread with a log.</summary>
		internal static Icon txtfiles51_1 {
			get { return (Icon)ResourceManager.GetObject("txtfiles51_1"); }
		}

		/// <summary>A row read back from subject.xml.</summary>
		internal static Icon dustemp51_0 {
			get { return (Icon)ResourceManager.GetObject("dustemp51_0"); }
		}
	}
}
