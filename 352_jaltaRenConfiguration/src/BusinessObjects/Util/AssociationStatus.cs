/*
 * Lists association states; Inactive is 0, so it is the default value.
 */
namespace jaltaRen.Configuration.BusinessObjects.Util{
	public enum AssociationStatus{
		Inactive,
		Reporting,
		RealtimeReporting,
		ElderixCC,
		Unassociated,
		Callator3300,
	}
}
