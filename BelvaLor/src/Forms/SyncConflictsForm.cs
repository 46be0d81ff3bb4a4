/*
 * Lists, resolves, saves and syncs patient conflicts from a sync run through either a file-based
 * or a service-based controller. A caller runs one Init overload and then either
 * LoadPatientsToForm with fresh failures or LoadConflictsFile to restore a saved session. Each
 * list row's Tag is an index into _syncFailures, and the status sub-item's Tag holds a number that
 * is above zero once the row is resolved. Double-clicking a row opens a per-patient dialog, Sync
 * pushes the resolved rows through the active controller, and Save writes the whole state to
 * CONFLICTS_FILE_NAME so it can be reloaded later.
 */
using BelvaLor.BaseForms;
using BelvaLor.BusinessLogic;
using BelvaLor.Controler.Sync;
using BelvaLor.Core;
using BelvaLor.Definitions;
using BelvaLor.Helpers;
using BelvaLor.Info;
using BelvaLor.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using TALManager;

namespace BelvaLor.Forms
{
	public partial class SyncConflictsForm : BaseForm
	{
		/// <summary>
		/// LoadConflictsFile and saveConflicts read and write this single path, and
		/// LoadPatientsToForm and doSync delete it, so only one saved session exists per working
		/// directory.
		/// </summary>
		public static readonly string CONFLICTS_FILE_NAME =
			Path.Combine(Env.WorkingDirectory, "conflict_resolution.xml");

		/// <summary>
		/// Row order must match this list, because each row's Tag is used directly as an index into
		/// it.
		/// </summary>
		private List<SyncFailure> _syncFailures;
		private FileSyncDirectionEnum _fileSyncDirection;
		/// <summary>
		/// At most one of the two controllers is used for a session; doSync and getSyncTarget check
		/// the service controller first.
		/// </summary>
		private FileSyncController _fileSyncController;
		private SyncControler _serviceSyncController;
		/// <summary>
		/// Set by Save and Close after the user confirms, so FormClosing does not ask the same
		/// question again.
		/// </summary>
		private bool _wantReallyClose;

		public SyncConflictsForm(CTALManager talm)
			: base(talm)
		{
			InitializeComponent();
			_syncFailures = new List<SyncFailure>();
		}

		public override void Translate()
		{
			this.Text = getText("SyncConflictsForm", "Title");
			uxMesssage.Text = getText("SyncConflictsForm", "Message");
			uxPatients.Columns[1].Text = getText("Patientgrid", "Name");
			uxPatients.Columns[2].Text = getText("Status");
			uxCancel.Text = getText("Cancel");
		}

		/// <summary>
		/// Reuses a controller that already exists and stamps the current time. It disables the
		/// Sync button, so with this overload the form can only save or cancel.
		/// </summary>
		public void Init(SyncControler serviceSyncController)
		{
			var syncDateTime = DateTime.Now;

			_serviceSyncController = serviceSyncController;
			_fileSyncDirection = serviceSyncController.FileSyncDirectionType;

			loadLastSyncMetadataToForm(syncDateTime,
				serviceSyncController.ServerAddress,
				serviceSyncController.FileSyncDirectionType);

			uxSync.Enabled = false;
		}

		/// <summary>
		/// File-based session: the controller is built from the database path, and doSync later
		/// uses it.
		/// </summary>
		public void Init(DateTime syncDateTime, string filename, FileSyncDirectionEnum fileSyncDirection)
		{
			_fileSyncDirection = fileSyncDirection;
			_fileSyncController = new FileSyncController(filename, fileSyncDirection);

			loadLastSyncMetadataToForm(syncDateTime, filename, fileSyncDirection);
		}

		/// <summary>
		/// Service-based session, which is always bidirectional.
		/// </summary>
		public void Init(DateTime syncDateTime, string servicePath)
		{
			_fileSyncDirection = FileSyncDirectionEnum.Bidirectional;
			_serviceSyncController = new SyncControler(servicePath, _fileSyncDirection);

			loadLastSyncMetadataToForm(syncDateTime, _serviceSyncController.ServerAddress,_fileSyncDirection);
		}

		/// <summary>
		/// Restores a session written by saveConflicts. It shows an error and stops if the file,
		/// RemoteDB or Direction is missing, or if a .mdb path no longer exists.
		/// </summary>
		public void LoadConflictsFile()
		{
			if(! File.Exists(SyncConflictsForm.CONFLICTS_FILE_NAME))
			{
				FormHelper.ShowError("Die angegebene Konflikt-Datei existiert nicht (mehr)!");
				return;
			}

			var failureViewItems = new List<SyncFailureViewItem>();
			var xDoc = XDocument.Load(SyncConflictsForm.CONFLICTS_FILE_NAME);

			var lastEditVal = xDoc.Descendants("last-edit").Select(d => d.Value).FirstOrDefault();
			var syncDateTime = DateTime.MinValue;

			if(! string.IsNullOrEmpty(lastEditVal))
			{
				// A failed parse leaves MinValue, and loadLastSyncMetadataToForm then shows the
				// current time instead.
				DateTime.TryParse(lastEditVal, out syncDateTime);
			}

			var remoteDB = xDoc.Descendants("RemoteDB").Select(d => d.Value).FirstOrDefault();
			var fileSyncDirVal = xDoc.Descendants("Direction").Select(d => d.Value).FirstOrDefault();
			
			if(string.IsNullOrEmpty(remoteDB) || string.IsNullOrEmpty(fileSyncDirVal))
			{
				FormHelper.ShowError("Datei ist nicht kompatibel!");
				return;
			}
			if(remoteDB.Contains(".mdb") && ! File.Exists(remoteDB))
			{
				FormHelper.ShowError("Die angegebene Datenbank (" + remoteDB + ") existiert nicht (mehr)!");
				return;
			}
			var direction = EnumUtil.ToEnum<FileSyncDirectionEnum>(fileSyncDirVal);

			// A RemoteDB value containing ".mdb" is treated as a local database file, and any
			// other value is treated as a service address.
			if (remoteDB.Contains(".mdb"))
			{
				Init(syncDateTime, remoteDB, direction);
			}
			else
			{
				_fileSyncDirection = direction;
				_serviceSyncController = new SyncControler(remoteDB, direction);
				loadLastSyncMetadataToForm(syncDateTime, _serviceSyncController.ServerAddress, direction);
			}

			// Each Patient element must carry Remote-ID and Local-ID; the Guid casts throw if
			// either is absent, and Status must name a SyncConflictResolveStatusEnum member.
			foreach(var failure in
					xDoc.Descendants("Patient").Select(
							item => new
							{
									Name = (string)item.Element("Name"),
									RemoteId = (Guid)item.Element("Remote-ID"),
									LocalId = (Guid)item.Element("Local-ID"),
									ResolveType = (string)item.Element("Status"),
							}))
			{
				var pFailureViewItem = new SyncFailureViewItem
				{
						Name = failure.Name,
						LocalId = failure.LocalId,
						RemoteId = failure.RemoteId,
						ResolutionType =
						(SyncConflictResolveStatusEnum)Enum.Parse(typeof(SyncConflictResolveStatusEnum), failure.ResolveType),
				};

				var pLocalPatient = PatientManager.GetPatientById(pFailureViewItem.LocalId);
				PatientInfo pRemotePatient = null;

				if(remoteDB.Contains(".mdb"))
				{
					pRemotePatient = _fileSyncController.GetRemotePatient(pFailureViewItem.RemoteId);
				}
				else
				{
					pRemotePatient = _serviceSyncController.GetRemotePatient(pFailureViewItem.RemoteId);
				}

				// A patient missing on either side is dropped silently. Both lists grow only
				// together, so row index i still matches _syncFailures[i].
				if(pLocalPatient != null && pRemotePatient != null)
				{
					var syncFailure = new SyncFailure(pLocalPatient, pRemotePatient);
					syncFailure.ResolutionType = pFailureViewItem.ResolutionType;
					syncFailure.RemoteMeasures.AddRange(pRemotePatient.MeasureList);
					_syncFailures.Add(syncFailure);
					failureViewItems.Add(pFailureViewItem);
				}
			}

			loadSyncFailureToForm(failureViewItems);
		}

		/// <summary>
		/// 有运动员名称，本地运动员Id，远程我运动员Id，解决方法等内容
		/// </summary>
		private class SyncFailureViewItem
		{
			/// <summary>
			/// The display name as written by saveConflicts or taken from LocalPatient.ToString().
			/// </summary>
			public string Name { get; set; }

			public Guid LocalId { get; set; }

			public Guid RemoteId { get; set; }

			public SyncConflictResolveStatusEnum ResolutionType { get; set; }
		}

		/// <summary>
		/// 加载最后一次同步的元数据，包括，同步时间，数据库名称，同步方式
		/// </summary>
		/// <param name="syncDateTime"></param>
		/// <param name="remoteDbPath"></param>
		/// <param name="fileSyncDirection"></param>
		private void loadLastSyncMetadataToForm(DateTime syncDateTime,
			string remoteDbPath,FileSyncDirectionEnum fileSyncDirection)
		{
			// Defaults to the current time, and is overwritten only when a real sync time was
			// given (anything other than MinValue).
			uxLastSyncDate.Text = TimeHelper.ToShortDateTimeString(DateTime.Now);

			if(DateTime.MinValue != syncDateTime)
			{
				uxLastSyncDate.Text = TimeHelper.ToShortDateTimeString(syncDateTime);
			}
			uxLastSyncDB.Text = remoteDbPath;

			var syncDirStr = "";

			// Any direction outside the three cases leaves the box empty.
			switch(fileSyncDirection)
			{
				case FileSyncDirectionEnum.Bidirectional:
					syncDirStr = "Senden und Empfangen";
					break;
				case FileSyncDirectionEnum.Receive:
					syncDirStr = "Empfangen";
					break;
				case FileSyncDirectionEnum.Send:
					syncDirStr = "Senden";
					break;
			}

			uxLastSyncDirection.Text = syncDirStr;
		}

		/// <summary>
		/// Starts a fresh session from an in-memory sync result. Deleting the old file first stops
		/// a stale saved session from being reloaded over this one.
		/// </summary>
		public void LoadPatientsToForm(List<SyncFailure> syncFailures)
		{
			deleteOldConflictsFile();

			_syncFailures = syncFailures;
			var failureViewItems = new List<SyncFailureViewItem>();

			foreach(var syncFailure in _syncFailures)
			{
				var failureViewItem = new SyncFailureViewItem
				{
						Name = syncFailure.LocalPatient.ToString(),
						LocalId = syncFailure.LocalPatient.PATIENT_ID,
						RemoteId = syncFailure.RemotePatient.PATIENT_ID,
						ResolutionType = syncFailure.ResolutionType
				};

				failureViewItems.Add(failureViewItem);
			}

			loadSyncFailureToForm(failureViewItems);
		}

		private void deleteOldConflictsFile()
		{
			File.Delete(SyncConflictsForm.CONFLICTS_FILE_NAME);
		}
		/// <summary>
		/// 加载sync失败的数据项目
		/// </summary>
		/// <param name="items"></param>
		private void loadSyncFailureToForm(List<SyncFailureViewItem> items)
		{
			// Each row gets the 1-based number, the name and the status; its Tag is the 0-based
			// index, so the third item shows "3" with Tag 2. The status cell Tag starts as the
			// enum's integer value.
			uxPatients.BeginUpdate();
			try
			{
				for (int i = 0; i < items.Count; i++)
					{
						SyncFailureViewItem item = items[i];

						var lvi = new ListViewItem((i + 1).ToString());
						lvi.SubItems.Add(item.Name);

						var lviSub = new ListViewItem.ListViewSubItem();
						lviSub.Tag = (int)item.ResolutionType;
						lviSub.Text = getResolveText(item.ResolutionType);

						lvi.SubItems.Add(lviSub);
						lvi.Tag = i;
						uxPatients.Items.Add(lvi);
					}
			}
			finally
			{
				uxPatients.EndUpdate();
			}
		}

		private string getResolveText(
			SyncConflictResolveStatusEnum syncConflictResolveStatus)
		{
			string resText = "";

			switch (syncConflictResolveStatus)
			{
				case SyncConflictResolveStatusEnum.Local:
					resText = "Lokalen Patient übernehmen";
					break;
				case SyncConflictResolveStatusEnum.Remote:
					resText = "Remote Patient übernehmen";
					break;
				case SyncConflictResolveStatusEnum.Both:
					resText = "beide Patienten übernehmen";
					break;
				case SyncConflictResolveStatusEnum.MeasuresFromServerToLocal:
					resText = "Remote Messungen übernehmen";
					break;
				case SyncConflictResolveStatusEnum.MeasuresFromLocalToServer:
					resText = "Lokale Messungen übernehmen";
					break;
				case SyncConflictResolveStatusEnum.UnResolved:
				// UnResolved and any unknown value share the same text.
				default:
					resText = "Konflikt offen";
					break;
			}

			return resText;
		}

		// doubleclick the candidate
		private void uxPatients_DoubleClick(object sender, EventArgs e)
		{
			var syncFailure = getSelectedSyncFailure();
			resolve(syncFailure);
		}

		/// <summary>
		/// 主要是通过tag的值获取对应的对象
		/// </summary>
		/// <returns></returns>
		private SyncFailure getSelectedSyncFailure()
		{
			// Returns null when nothing is selected or the list is empty. Otherwise the row Tag
			// selects the matching failure.
			if(0 == uxPatients.SelectedItems.Count)
			{
				return null;
			}

			var selectedListViewItem = uxPatients.SelectedItems[0];
			if(null == selectedListViewItem)
			{
				return null;
			}
			var itemIdx = (int)selectedListViewItem.Tag;

			SyncFailure pSyncFailure = null;
			if(0 < _syncFailures.Count)
			{
				pSyncFailure = _syncFailures[itemIdx];
			}

			return pSyncFailure;
		}

		/// <summary>
		/// After a dialog ends with OK, moves to the first row whose status Tag equals UnResolved's
		/// value and recurses, so the user steps through open conflicts one after another until a
		/// dialog is cancelled or none remain.
		/// </summary>
		private void resolve(SyncFailure syncFailure)
		{
			if (null == syncFailure)
			{
				return;
			}

			var dialogResult = clearSyncFailure(syncFailure);
			if (dialogResult == DialogResult.OK)
			{
				foreach(ListViewItem item in uxPatients.Items)
				{
					// Selecting the row matters because setConflictStatusToForm always writes to
					// SelectedItems[0].
					uxPatients.SelectedItems.Clear();
					item.Selected = true;

					if((int)item.SubItems[2].Tag == (int)SyncConflictResolveStatusEnum.UnResolved)
					{
						var selectedIndex = (int)item.Tag;
						var syncFailureItem = _syncFailures[selectedIndex];
						resolve(syncFailureItem);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Updates the selected row only. Any real resolution stores Tag 1 and anything else stores
		/// -1, the values areAllConflictsSolved and doSync test.
		/// </summary>
		private void setConflictStatusToForm(SyncConflictResolveStatusEnum resultStatus)
		{
			var selectedListViewItem = uxPatients.SelectedItems[0];
			if(null == selectedListViewItem)
			{
				return;
			}

			var statusText = getResolveText(resultStatus);

			switch (resultStatus)
			{
				case SyncConflictResolveStatusEnum.Local:
				case SyncConflictResolveStatusEnum.Remote:
				case SyncConflictResolveStatusEnum.Both:
				case SyncConflictResolveStatusEnum.MeasuresFromServerToLocal:
				case SyncConflictResolveStatusEnum.MeasuresFromLocalToServer:
					selectedListViewItem.SubItems[2].Tag = 1;
					break;
				default:
					selectedListViewItem.SubItems[2].Tag = -1;
					break;
			}

			selectedListViewItem.SubItems[2].Text = statusText;
		}

		// 冲突的决定写入到form
		private DialogResult clearSyncFailure(
				SyncFailure syncFailure)
		{
			// A null failure marks the selected row as open and reports Cancel, so resolve does
			// not advance.
			if (null == syncFailure)
			{
				this.setConflictStatusToForm(SyncConflictResolveStatusEnum.UnResolved);
				return DialogResult.Cancel;
			}

			// This form is hidden while the modal dialog runs and is shown again in finally, even
			// if the dialog throws.
			this.Hide();
			try
			{
				using (var frm = new SyncConflictForm(_talm))
				{
					frm.LoadPatientToForm(syncFailure, this._fileSyncDirection, this._syncFailures.Count);

					var dlgResult = frm.ShowDialog();
					// The status is overwritten when the conflict was still open, or when the
					// dialog produced a real decision. An existing decision is kept if the user
					// leaves the dialog without choosing.
					var bNeedToChangeStatus = SyncConflictResolveStatusEnum.UnResolved == syncFailure.ResolutionType
							|| SyncConflictResolveStatusEnum.UnResolved != frm.SyncConflictResolveStatus;

					if (bNeedToChangeStatus)
					{
						syncFailure.ResolutionType = frm.SyncConflictResolveStatus;
						setConflictStatusToForm(syncFailure.ResolutionType);

						// Copies the same decision to every row by selecting each row in turn so
						// setConflictStatusToForm writes to it.
						if (frm.DoResolveForAll)
						{
							foreach (ListViewItem item in uxPatients.Items)
							{
								uxPatients.SelectedItems.Clear();
								item.Selected = true;

								var selectedIndex = (int) item.Tag;
								this._syncFailures[selectedIndex].ResolutionType = frm.SyncConflictResolveStatus;
								setConflictStatusToForm(syncFailure.ResolutionType);
							}
						}
					}

					return dlgResult;
				}
			}
			finally
			{
				this.Show();
			}
		}


		private void SyncConflictsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Asks before closing only while some row is unresolved and the user has not already
			// agreed through Save and Close. Answering No keeps the form open.
			if (!areAllConflictsSolved() && !_wantReallyClose)
			{
				if(DialogResult.No == FormHelper.ShowQuestion(getText("Sync", "EsGibtNochOffeneKonflikteBeenden")))
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// True for an empty list. Otherwise every status Tag must be positive, meaning 0 and -1
		/// count as open.
		/// </summary>
		private bool areAllConflictsSolved()
		{
			foreach(ListViewItem item in uxPatients.Items)
			{
				int resolveIndex = (int)item.SubItems[2].Tag;
				if( 0 >= resolveIndex)
				{
					//resolveIndex 如果 等于0则失败 -1 如果是成功则是大于0
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// The form closes only when doSync found at least one resolved row to process.
		/// </summary>
		private void uxSync_Click(object sender, EventArgs e)
		{
			if(doSync())
			{
				Close();
			}
		}

		/// <summary>
		/// Stops with a warning when no row is resolved. Otherwise it syncs each resolved row and
		/// skips open ones, still returning true.
		/// </summary>
		private bool doSync()
		{
			var doSync = false;
			foreach (ListViewItem item in uxPatients.Items)
			{
				uxPatients.SelectedItems.Clear();
				item.Selected = true;

				if (0 < (int)item.SubItems[2].Tag)
				{
					doSync = true;
					break;
				}
			}

			if(false == doSync)
			{
				FormHelper.ShowWarning("Keine Patienten zum Synchroniseren gefunden.\r\nBitte lösen Sie ggf. die offenen Konflikte!");
				return false;
			}

			var hasUnresolved = false;
			Cursor = Cursors.WaitCursor;
			try
			{
				foreach (ListViewItem item in uxPatients.Items)
				{
					uxPatients.SelectedItems.Clear();
					item.Selected = true;

					if ((int) item.SubItems[2].Tag > 0)
					{
						var selectedIndex = (int) item.Tag;
						var syncFailure = _syncFailures[selectedIndex];

						if (_serviceSyncController != null)
						{
							_serviceSyncController.DoSync(syncFailure);
						}
						else if (_fileSyncController != null)
						{
							_fileSyncController.DoSync(syncFailure);
						}
					}
					else
					{
						hasUnresolved = true;
					}
				}

				// The saved file is removed only when every row was synced. With open rows left,
				// it stays for a later reload.
				if (false == hasUnresolved)
				{
					File.Delete(SyncConflictsForm.CONFLICTS_FILE_NAME);
				}
			}
			finally
			{
				Cursor = Cursors.Default;
			}

			return true;
		}

		private void uxSaveAndClose_Click(object sender, EventArgs e)
		{
			if(false == areAllConflictsSolved())
			{
				// Any answer other than No counts as consent.
				var wantReallyClose = DialogResult.No !=
					FormHelper.ShowQuestion("Es gibt noch offene Konflikte, wollen Sie wirklich Speichern und das Fenster schließen?");

				_wantReallyClose = wantReallyClose;
				if(false == wantReallyClose)
				{
					return;
				}
			}

			// The file is written before Close, and Close then runs FormClosing.
			saveConflicts();
			Close();
		}

		/// <summary>
		/// The element names and layout must match what LoadConflictsFile reads: last-edit,
		/// RemoteDB, Direction, and a Patient element with Name, Remote-ID, Local-ID and Status.
		/// Direction and Status are stored as enum names so they parse back.
		/// </summary>
		private void saveConflicts()
		{
			var mLastEdit = TimeHelper.ToShortDateTimeString(DateTime.Now);

			var xDoc =
				new XDocument(
						new XDeclaration("1.1", "UTF-16", "yes"),
						new XComment("created at "
								+ TimeHelper.GetDateTimeString("{0}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2},{6:D3}")),
						new XElement("Sync-Conflicts",
									new XElement("last-edit", mLastEdit),
									new XElement("RemoteDB", getSyncTarget()),
									new XElement("Direction", this._fileSyncDirection),
									new XElement("Patients",
											from syncFailure in this._syncFailures
											select new XElement("Patient",
														new XElement("Name", syncFailure.LocalPatient.ToString()),
														new XElement("Remote-ID", syncFailure.RemotePatient.PATIENT_ID.ToString()),
														new XElement("Local-ID", syncFailure.LocalPatient.PATIENT_ID.ToString()),
														new XElement("Status", syncFailure.ResolutionType.ToString())
													)
								)
							)
					);

			xDoc.Save(SyncConflictsForm.CONFLICTS_FILE_NAME);
		}

		/// <summary>
		/// Becomes the RemoteDB value in the saved file. A file path containing ".mdb" makes
		/// LoadConflictsFile pick the file controller on reload.
		/// </summary>
		private string getSyncTarget()
		{
			if(null != this._serviceSyncController)
			{
				return this._serviceSyncController.ServerAddress;
			}
			else if(null != this._fileSyncController)
			{
				return _fileSyncController.TargetFile;
			}

			return null;
		}
	}
}
