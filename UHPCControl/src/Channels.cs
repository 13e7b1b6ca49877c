/*
 * Keeps a list of Channel objects and raises change events whenever items are added, removed,
 * replaced or moved.
 */
namespace UHPC_Control {
	public class Channels : System.Collections.ObjectModel.ObservableCollection<Channel> {
		#region Constructors

		/// <summary>
		/// Starts with an empty list.
		/// </summary>
		public Channels() : base() { }

		#endregion Constructors
	}
}
