/*
 * Mutable holder for any status object, whose ToString supplies the display text; a null status
 * makes ToString throw.
 */
namespace Manager.Database.DataSets {
	public class PresenterStatus {
		private object status;
		public PresenterStatus(object s) { status = s; }
		public object Status { get { return status; } set { status = value; } }
		public override string ToString() { return status.ToString(); }
	}
}
