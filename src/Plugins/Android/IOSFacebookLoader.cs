namespace Facebook
{
	using UnityEngine;
	using MiniJSON;
	
	/// <summary>
	/// A compiled loader.
	/// </summary>
	public class IOSFacebookLoader : FB.CompiledFacebookLoader {
		
		/// <summary>
		/// Gets a reference to the concrete IFacebook implementation.
		/// </summary>
		/// <value>
		/// the iOS Facebook implementation
		/// </value>
		protected override IFacebook fb {
			// The first access adds the IOSFacebook component if it is not there yet.
			get { return FBComponentFactory.GetComponent<IOSFacebook>(IfNotExist.AddNew); }
		}
	}
}
