/*
 * A TreeView that lists categories and, optionally, their patients, loading each level only when a
 * node is expanded. initTree builds the top-level category nodes, each with a "loading..."
 * placeholder, adds the recycler last, and expands the first regular category. Each expansion,
 * whether by the user or through ExpandSync, runs initTreeNodeSync. That method replaces the
 * node's children with its subcategories, which get their own placeholders, and its patients; for
 * the recycler it adds deleted patients instead. While that first load after initTree runs, the
 * first patient added becomes the selected node.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using BelvaLor.Info;
using BelvaLor.Helpers;
using BelvaLor.BusinessLogic;
using BelvaLor.BusinessLogic.Controller;
using BelvaLor.Utils;

namespace BelvaLor.Controls
{
	public class TreeControlSync : TreeView
	{

		/// <summary>
		/// The recycler's key is looked up once for the type and compared against each category's
		/// Category_PK.
		/// </summary>
		private static readonly Guid C_RECYCLER_ID = CategoryHelper.GetGuid(CategoryType.Recycler);

		private string _recyclerDescription = "Recycler";
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This flag is set by initTree and cleared by the first patient added, so only one patient
		/// is auto-selected after each rebuild.
		/// </summary>
		private bool _doSelectFirstPatient = false;
		private bool _isFoundFirst = false;
		
		private bool _showPatients = true;
		[System.ComponentModel.Category("Darstellung"),
		 System.ComponentModel.Description("Gibt an, ob die Patienten angezeigt werden sollen oder nicht."),
		 System.ComponentModel.DefaultValue(true)]
		public bool ShowPatients
		{
			get
			{
				return _showPatients;
			}
			set
			{
				_showPatients = value;
			}
		}
          
		/// <summary>
		/// When true, neither the version root node nor the recycler node is added, so Nodes[0] in
		/// initTree is the first category.
		/// </summary>
		[System.ComponentModel.Category("Darstellung"),
		 System.ComponentModel.Description("Gibt an, ob der Papierkorb/Root versteckt werden."),
		 System.ComponentModel.DefaultValue(false)]
		public bool HideRecyclerAndRoot {get;set;}

		/// <summary>
		/// OnBeforeSelect cancels every selection change while this is true, including changes made
		/// in code through SelectedNode.
		/// </summary>
		[System.ComponentModel.Category("Darstellung"),
		 System.ComponentModel.Description("Gibt an, ob Mausklicks ignoriert werden."),
		 System.ComponentModel.DefaultValue(false)]
		public bool IgnoreSelectionClick {get;set;}

		public event EventHandler OnAfterCategoryExpand;
		public event EventHandler OnPatientAdded;
		
		/// <summary>
		/// This constructor does not call InitializeComponent, so components stays null.
		/// </summary>
		public TreeControlSync(IContainer container)
		{
			container.Add(this);
		}

		public TreeControlSync()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region OnAfterExpand
		/// <summary>
		/// initTreeNodeSync clears this flag before calling Expand itself, so that the resulting
		/// OnAfterExpand does not load the node a second time. The flag is set back to true
		/// afterwards.
		/// </summary>
		private bool _handleExpandEvent = true;
		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			base.OnAfterExpand (e);

			// Every expansion reloads the node's children from CategoryManager and PatientManager,
			// not only the first one.
			if (_handleExpandEvent)
				initTreeNodeSync(e.Node);

			_handleExpandEvent = true;
		}
		#endregion OnAfterExpand
		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			if (IgnoreSelectionClick)
			{
				e.Cancel = true;
				return;
			}
			base.OnBeforeSelect (e);
		}
		public void ExpandSync(TreeNode node)
		{
			initTreeNodeSync(node);
		}

		#region tree control method
		public void Init(string recyclerDescription)
		{
			_recyclerDescription = recyclerDescription;
			// Any exception thrown while building is discarded, which leaves whatever nodes had
			// been added so far.
			try 
			{
				initTree();
			}
			catch 
			{
			}
		}

		private void initTree()
		{
			HiPerfTimer ht = new HiPerfTimer(true);
			BeginUpdate();
			_doSelectFirstPatient = true;
			try
			{
				Nodes.Clear();
				if(!HideRecyclerAndRoot)
				{
					// The root is a plain TreeNode with no children, so it cannot be expanded and
					// the expansion loop below skips it.
					TreeNode root = new TreeNode("BelvaLorosition V"+Controler.ApplicationControler.ApplicationSettings.ApplicationVersion);
					root.ImageIndex = 5;
					Nodes.Add(root);
				}

				HiPerfTimer ht2 = new HiPerfTimer(true);
				CategoryCollection cats = CategoryManager.List();
				FormHelper.WriteDebug(String.Format("CategoryManager.List(): {0}", ht2.Stop()));
				if (cats != null) 
				{
					foreach (CategoryInfo cit in cats)
					{
						if (!C_RECYCLER_ID.Equals(cit.Category_PK))
						{
							CategoryNode node = new CategoryNode(cit);
							// The placeholder gives the node an expand glyph. initTreeNodeSync
							// replaces it when the node is expanded.
							node.Nodes.Add("loading...");
							Nodes.Add(node);
						}
					}
				}
				
				// The recycler node is built even when it is hidden, but it is added to the tree
				// only when shown.
				CategoryNode deletedNode = new CategoryNode(CategoryManager.Get(C_RECYCLER_ID));
				deletedNode.Text = this._recyclerDescription;
				deletedNode.RecyclerID = C_RECYCLER_ID;
				deletedNode.Nodes.Add("loading...");
				if(!HideRecyclerAndRoot) Nodes.Add(deletedNode);
			}
			finally 
			{
				EndUpdate();
			}
			SelectedNode = Nodes[0];
			/*
			* start first category by expansion
			*/
			foreach (Object obj in Nodes)
			{
				// The loop expands the first category that is neither an analysis group nor the
				// recycler. That expansion runs initTreeNodeSync while _doSelectFirstPatient is
				// set, so the category's first patient gets selected.
				CategoryNode cn = obj as CategoryNode;
				if (cn!=null)
					if (!cn.CategoryInfo.IsAnalyseGroup)
						if (C_RECYCLER_ID!=cn.CategoryInfo.Category_PK)
							if (!cn.IsExpanded)
							{
								cn.Expand();
								break;
							}
			}
			/*
			 * end first category by expansion
			 */
			FormHelper.WriteDebug(String.Format("initTree(): {0}", ht.Stop()));
		}

		public static bool IsRecycler(CategoryInfo categoryInfo)
		{
			bool isRecycler = false;
			if (categoryInfo != null)
				if (C_RECYCLER_ID==categoryInfo.Category_PK)
					isRecycler = true;

			return isRecycler;
		}
		
		/// <summary>
		/// jumps to a category by selecting it inside the categories
		/// </summary>
		/// <param name="categoryId">Primary key of category.</param>
		public void SelectCategoryById(Guid categoryId)
		{
			selectCategoryByIdInTree(categoryId, Nodes);
		}

		/// <summary>
		/// This is a depth-first search over nodes already loaded. A category still behind an
		/// unexpanded "loading..." placeholder is not found.
		/// </summary>
		private void selectCategoryByIdInTree(Guid categoryId, TreeNodeCollection parentNodes)
		{
			for (int i=0;i<parentNodes.Count;i++)
			{
				TreeNode node = parentNodes[i];

				CategoryNode ctn = node as CategoryNode;
				if (ctn!=null)
				{
					if (ctn.CategoryInfo.Category_PK.Equals(categoryId)) 
					{
						SelectedNode = node;
						// Because OnBeforeSelect cancels the selection while IgnoreSelectionClick
						// is set, the match is shown in red instead.
						if(IgnoreSelectionClick)
						{
							node.ForeColor = Color.Red;
						}
						break;
					}
					else if (0<node.Nodes.Count) 
						selectCategoryByIdInTree(categoryId, node.Nodes);
				}
			}
		}
		#endregion tree control method

		#region private methods

		private void initTreeNodeSync(TreeNode parentNode)
		{
			this.Cursor = Cursors.WaitCursor;
			BeginUpdate();
			try
			{
				// The node is expanded with the flag cleared so OnAfterExpand does not run this
				// method again.
				if (!parentNode.IsExpanded) 
				{
					_handleExpandEvent = false;
					parentNode.Expand();
				}
				parentNode.Nodes.Clear();

				// cn.CategoryInfo is read below without a null check, so the node passed in is
				// expected to be a CategoryNode.
				CategoryNode cn = parentNode as CategoryNode;

				if (OnAfterCategoryExpand!=null)
				{
					FormHelper.WriteDebug("fire OnAfterCategoryExpand");
					// The event fires before the children are fetched, with the category node as
					// sender.
					OnAfterCategoryExpand(cn, EventArgs.Empty);
				}

				CategoryCollection subcats = CategoryManager.List(cn.CategoryInfo);

				PatientsCollection pats = null;
				// The recycler lists deleted patients rather than patients of a category. The
				// ShowPatients test further down still decides whether they are added.
				if (C_RECYCLER_ID == cn.CategoryInfo.Category_PK)
				{
					pats = PatientManager.ListDeleted();
				}
				else if (ShowPatients)
				{
					pats = PatientManager.List(cn.CategoryInfo.Category_PK, false);
				}

				foreach (Object obj in subcats)
				{
					CategoryNode cn1 = new CategoryNode((CategoryInfo)obj);
					this.add(parentNode, cn1);
				}
				
				if (pats!=null && ShowPatients)
				{
					foreach (Object obj in pats)
					{
						PatientNode pn = new PatientNode((PatientInfo)obj);
						pn.IsInAnalysisGroup = cn.CategoryInfo.IsAnalyseGroup;
						this.add(parentNode, pn);
					}
				}
				
			}
			finally 
			{
				EndUpdate();
				Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// Nothing happens if either node is null. Category children get a placeholder so they can
		/// be expanded later.
		/// </summary>
		private void add(TreeNode parentNode, TreeNode newNode)
		{
			if (parentNode!=null && newNode!=null)
			{
				CategoryNode node = newNode as CategoryNode;
				if (node!=null)
				{
					node.Nodes.Add("loading...");
					parentNode.Nodes.Add(node);
				}
				else
				{
					PatientNode pn = newNode as PatientNode;
					if (pn!=null)
					{
						parentNode.Nodes.Add(pn);
						if (_doSelectFirstPatient)
						{
							// The flag is cleared at once, so later patients, even under other
							// categories, are not auto-selected until initTree runs again.
							_doSelectFirstPatient = false;
							_isFoundFirst = true;
							SelectedNode = newNode;
						}
					}
				}
			}
		}
		#endregion
	}
}
