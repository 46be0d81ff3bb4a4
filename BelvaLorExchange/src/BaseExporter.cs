/*
 * Holds the set of patients an exporter will write and narrows that set before export. Callers
 * first load a set by category key, as all patients, or as a ready collection. They may then apply
 * any number of filters and finally call StartExport, which the subclass implements and which
 * reads _PatientsToExport. Each filter builds a new collection from the current one, so filters
 * combine as a logical AND. Every range filter includes both of its bounds.
 */
using System;
using System.Linq;

using BelvaLor.BusinessLogic;
using BelvaLor.Info;
using BelvaLor.Utils;


namespace BelvaLor.Exchange
{
    public abstract class BaseExporter
    {
        /// <summary>
        /// The current working set. It starts empty and is replaced wholesale by each Load method
        /// and each filter. PatientsToExportCount and subclasses read it.
        /// </summary>
        protected PatientsCollection _PatientsToExport;

        public BaseExporter()
        {
            // Starting with an empty collection keeps PatientsToExportCount and the filters usable
            // before any Load call.
            this._PatientsToExport = new PatientsCollection();
        }

        public virtual void LoadExportPatientsFromGroup(CategoryInfo categoryInfo)
        {
            this._PatientsToExport = PatientManager.List(categoryInfo.Category_PK);
        }

        public virtual void LoadExportPatients()
        {
            this._PatientsToExport = PatientManager.List();
        }

        public virtual void LoadExportPatients(PatientsCollection patientsToExport)
        {
            // Keeps the caller's collection reference. Filters later swap in new collections, so
            // they read the caller's collection but do not change it.
            this._PatientsToExport = patientsToExport;
        }

        public abstract event System.EventHandler OnPatientExportEvent;

        public abstract void StartExport();

        public virtual int PatientsToExportCount
        {
            get
            {
                // Reflects the set after every filter applied so far, so calling it between
                // filters shows how many patients remain.
                return _PatientsToExport.Count;
            }
        }

        public abstract event EventHandler OnMeasurementExportEvent;

        #region Filter Methods        

        public void FilterPatientsFromTo(Int32 fromCount, Int32 toCount)
        {
            this.filterByMeasureCountBetween(fromCount, toCount);
        }

        public void FilterPatientsFromTo(DateTime from, DateTime to)
        {
            this.filterByLastMeasureBetween(from, to);
        }

        public void FilterPatientsSex(SexEnum sex)
        {
            this.filterBySex(sex);
        }

        public void FilterPatientsFromToAge(Int32 fromAge, Int32 toAge)
        {
            this.filterByAge(fromAge, toAge);
        }

        public void FilterPatientsFromToWeight(Double from, Double to)
        {
            this.filterByWeight(from, to);
        }

        public void FilterPatientsFromToPostcode(String from, String to)
        {
            this.filterByPostcode(from, to);
        }

        //Alter
        private void filterByAge(Int32 fromAge, Int32 toAge)
        {
            PatientsCollection newList = new PatientsCollection();            
            foreach (PatientInfo p in this._PatientsToExport)
            {
                // Inclusive on both ends: fromAge 30 and toAge 40 keep patients aged 30 through
                // 40.
                if (fromAge <= p.Age && p.Age <= toAge)
                {
                    newList.Add(p);
                }
            }
            this._PatientsToExport = newList;
        }

        //Gewicht
        private void filterByWeight(Double from, Double to)
        {
            PatientsCollection newList = new PatientsCollection();
            foreach (PatientInfo p in this._PatientsToExport)
            {
                // Looks up measurements once per patient. Patients without any measurement are
                // dropped, because there is no weight to compare.
                MeasureInfo lastMeasurement = MeasureManager.GetLastMeasurement(p.PATIENT_ID);
                if (null != lastMeasurement)
                {
                    if (from <= lastMeasurement.Gewicht && lastMeasurement.Gewicht <= to)
                    {
                        newList.Add(p);
                    }                    
                }
            }
            this._PatientsToExport = newList;
        }

        private void filterByPostcode(String from, String to)
        {
            PatientsCollection newList = new PatientsCollection();
            foreach (PatientInfo p in this._PatientsToExport)
            {
                // This is a string comparison, not a numeric one. With from "80000" and to
                // "89999", the four-character "8500" still passes, because character by character
                // it sorts after "80000" and before "89999".
                int cmpFrom = p.PLZ.CompareTo(from);
                int cmpTo = p.PLZ.CompareTo(to);
                if (0 <= cmpFrom && 0 >= cmpTo)
                {
                    newList.Add(p);
                }
            }
            this._PatientsToExport = newList;
        }

        private void filterBySex(SexEnum sex)
        {
            PatientsCollection newList = new PatientsCollection();
            foreach (PatientInfo p in this._PatientsToExport)
            {
                if (sex == p.GESCHLECHT)
                {
                    newList.Add(p);
                }
            }
            this._PatientsToExport = newList;
        }

        private void filterByLastMeasureBetween(DateTime from, DateTime to)
        {
            PatientsCollection newList = new PatientsCollection();
            foreach (PatientInfo p in this._PatientsToExport)
            {
                // Only the calendar day counts, so a to value at midnight still keeps patients
                // whose LAST_INV falls later that same day.
                if (from.Date <= p.LAST_INV.Date && p.LAST_INV.Date <= to.Date)
                {
                    newList.Add(p);
                }
            }
            this._PatientsToExport = newList;
        }

        private void filterByMeasureCountBetween(Int32 fromCount, Int32 toCount)
        {
            PatientsCollection newList = new PatientsCollection();            
            foreach (PatientInfo p in this._PatientsToExport)
            {                
                // Inclusive range on ANZ_MESSUNG: from 2 to 5 keeps the values 2, 3, 4 and 5.
                if (fromCount <= p.ANZ_MESSUNG && p.ANZ_MESSUNG <= toCount)
                {
                    newList.Add(p);
                }
            }            
            this._PatientsToExport = newList;
        }

        #endregion
    }
}
