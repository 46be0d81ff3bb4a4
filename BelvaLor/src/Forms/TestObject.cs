/*
 * Plain data holder for two integers and a description, each exposed through a property.
 */
using System.ComponentModel;

namespace BelvaLor.Forms {
    public class TestObject {

        private int _rz;
        private int _xc;

        private string _Description;

        /// <summary>
        /// Only Rz carries these attributes, placing it under Application and marking it read-only
        /// in property grids.
        /// </summary>
        [Category("Application")]
        [Browsable(true), ReadOnly(true), Bindable(false),
        DefaultValue(""), DesignOnly(false),
        Description("Enter Title for the application")]

        public int Rz {
        get {return _rz;}
        set {_rz = value;}
        }


        public int Xc {
            get { return _xc; }
            set { _xc = value; }
        }

        public string Description  {
        get { return this._Description; }
        set { this._Description = value; }
        }
    }
}
