/*
 * Shows one patient as a tree node whose text and colour are derived from its PatientInfo, and
 * keeps such nodes in a list without duplicates. Reload swaps the PatientInfo and refreshes text
 * and colour together, and ReInitName rebuilds the text as surname, first name. Assigning the
 * PatientInfo property on its own changes neither.
 */
using System;
using System.Windows.Forms;
using BelvaLor.Info;

namespace BelvaLor.Helpers
{
    public class PatientNode : TreeNode
    {
        PatientInfo _patientInfo;

        public PatientInfo PatientInfo
        {
            get { return _patientInfo; }
            set { _patientInfo = value; }
        }

        /// <summary>
        /// Throws NullReferenceException if PatientInfo has been set to null.
        /// </summary>
        public Guid PatientId { get { return _patientInfo.PATIENT_ID; } }

        public bool IsInAnalysisGroup { get; set; }

        public PatientNode(PatientInfo patientInfo)
            : base(patientInfo.ToString())
        {
            this._patientInfo = patientInfo;
            IsInAnalysisGroup = false;
            initNodeImage();

        }

        public PatientNode(PatientInfo patientInfo, bool isInAnalysisGroup)
            : base(patientInfo.ToString())
        {
            this._patientInfo = patientInfo;
            IsInAnalysisGroup = isInAnalysisGroup;
            initNodeImage();
        }

        public void ReInitName()
        {
            Text = String.Format("{0}, {1}", _patientInfo.NAME, _patientInfo.VORNAME);
            initNodeImage();
        }
        public void Reload(PatientInfo patientInfo)
        {
            Text = patientInfo.ToString();
            this._patientInfo = patientInfo;
            initNodeImage();
        }
        private void initNodeImage()
        {
            // A disabled patient only turns grey and keeps whatever ImageIndex it already had. Any
            // sex other than Male takes the red style and image 8.
            if (_patientInfo.IsDisabled)
            {
                ForeColor = System.Drawing.Color.LightGray;
            }
            else if (_patientInfo.GESCHLECHT == SexEnum.Male)
            {
                ForeColor = System.Drawing.Color.Blue;
                this.ImageIndex = 7;
                this.SelectedImageIndex = 7;
            }
            else
            {
                ForeColor = System.Drawing.Color.Red;
                this.ImageIndex = 8;
                this.SelectedImageIndex = 8;
            }
        }
    }

    /// <summary>
    /// PatientNode collection class.
    /// </summary>
    public class PatientNodeCollection : System.Collections.ArrayList
    {
        public PatientNodeCollection()
        {

        }

        public int Add(PatientNode patientNode)
        {
            return Add((object)patientNode);
        }

        public override int Add(object value)
        {
            PatientNode node = value as PatientNode;
            // Rejects null and any subclass of PatientNode, because the exact runtime type must
            // match.
            if ((node == null) || (typeof(PatientNode) != node.GetType()))
            {
                throw new System.ArgumentException("PatientNode expected!");
            }
            int index = IndexOf(value);
            // A node that IndexOf already finds in the list is not added a second time. Its
            // existing index is returned instead.
            if (0 <= index) return index;

            return base.Add(value);
        }
    }
}
