/*
 * Wraps a dictionary of snapshot models, keyed by int, as one JSON string tagged with a model
 * version.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace UHPC_Control.DataSnapShot
{
	class SnapShotModelJsonContainer
	{
		public string version = GlobalData.CurrentSnapShotModelVersion;
		public string snapShotModelJson;

		public void SerializeSnapShotModels(Dictionary<int, SnapShotModel> snapshots)
		{
			snapShotModelJson = JsonConvert.SerializeObject(snapshots);
		}

		public Dictionary<int, SnapShotModel> FetchSnapshotsFromJson()
		{
			Dictionary<int, SnapShotModel> snapshots;

			if (string.IsNullOrEmpty(snapShotModelJson))
				throw new Exception("Error occurred while reading snapshots, null/empty snapshotmodelJson found");

			// Only the current model version is read back; an empty string or any other version
			// throws instead of returning data.
			if (version == GlobalData.CurrentSnapShotModelVersion)
				snapshots = JsonConvert.DeserializeObject<Dictionary<int, SnapShotModel>>(snapShotModelJson);

			else throw new Exception("Invalid version of running snapshots found: " + version);

			return snapshots;
		}
	}
}
