using BelvaLor.Definitions;
using BelvaLor.Info;

namespace BelvaLor.Controler.Sync
{
	/// <summary>
	/// A conflict of a sync: a patient of the other side with another key than the local patient
	/// of the same name and birthday. It is synced once the user decides how.
	/// </summary>
	public class SyncFailure
	{
		public SyncFailure(PatientInfo localPatient, PatientInfo remotePatient)
		{
			LocalPatient = localPatient;
			RemotePatient = remotePatient;
		}

		public PatientInfo LocalPatient { get; private set; }

		public PatientInfo RemotePatient { get; private set; }

		public MeasureCollection RemoteMeasures { get; } = new MeasureCollection();

		public SyncConflictResolveStatusEnum ResolutionType { get; set; }
	}
}
