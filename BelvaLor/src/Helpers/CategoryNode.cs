/*
 * A tree node for a category, whose icon depends on what the category is. The recycler node,
 * identified by the Guid from CategoryHelper, shows a full or empty icon based on its child count.
 * Other nodes show closed or open folder icons, and analysis groups get their own icon under the
 * Calnevia dialysis or DiaSens license. Setting RecyclerID reapplies the icon. ListPatients looks
 * up each patient child in the patient cache.
 */
using System;
using System.Windows.Forms;
using BelvaLor.BusinessLogic.Controller;
using BelvaLor.Info;
using BelvaLor.Licensing;

namespace BelvaLor.Helpers
{
	public class CategoryNode : TreeNode
	{
		private CategoryInfo _categoryInfo;

		private int _imageIndexDefaultOpen;
		private int _imageIndexDefaultClosed;
		private int _imageIndexRecyclerEmpty;
		private int _imageIndexRecyclerFull;
		private int _imageIndexAnalyse;

		private Guid _recyclerID;

		public CategoryNode(CategoryInfo categoryInfo) : base(categoryInfo.Name)
		{
			_categoryInfo = categoryInfo;

			_recyclerID = CategoryHelper.GetGuid(CategoryType.Recycler);

			_imageIndexDefaultOpen = 4;
			_imageIndexDefaultClosed = 3;
			_imageIndexRecyclerEmpty = 0;
			_imageIndexRecyclerFull = 1;

            _imageIndexAnalyse = 6;

            // The node has no children yet at this point, so a recycler node starts with the empty
            // icon. Children added later do not change the icon unless RecyclerID is set again.
            initNodeImage();
		}


		private void initNodeImage()
		{
			if (_recyclerID == _categoryInfo.Category_PK)
			{
				//Means this node is the recycler node
				if (0 < ChildsCount)
				{
					ImageIndex = _imageIndexRecyclerFull;
					SelectedImageIndex = _imageIndexRecyclerFull;
				}
				else
				{
					ImageIndex = _imageIndexRecyclerEmpty;
					SelectedImageIndex = _imageIndexRecyclerEmpty;
				}
			}
			else
			{
				ImageIndex = _imageIndexDefaultClosed;
				SelectedImageIndex = _imageIndexDefaultOpen;

                // Both sides are cast to int, so the enum values are compared as numbers.
                if (LicenseController.Licenser.IsCalneviaDialyse || (int)LicenseTypeEnum.DiaSens == (int)LicenseController.Licenser.LicenseData.LicenseType)
                {
                    if (_categoryInfo.IsAnalyseGroup)
                    {
                        ImageIndex = _imageIndexAnalyse;
                        SelectedImageIndex = _imageIndexAnalyse;
                    }
                }
			}
		}

		/// <summary>
		/// Only a direct child of the recycler counts, not a category nested deeper inside it.
		/// </summary>
		public bool IsInRecycler => _categoryInfo.ParentCategory_FK == _recyclerID;
		public CategoryInfo CategoryInfo => _categoryInfo;
		/// <summary>
		/// The image-index setters only store the value. The node's icons are not updated until
		/// initNodeImage runs again through the RecyclerID setter.
		/// </summary>
		public int ImageIndexDefaultOpen
		{
			get { return _imageIndexDefaultOpen; }
			set { _imageIndexDefaultOpen = value; }
		}

		public int ImageIndexDefaultClosed
		{
			get { return _imageIndexDefaultClosed; }
			set { _imageIndexDefaultClosed = value; }
		}

		public int ImageIndexRecyclerEmpty
		{
			get { return _imageIndexRecyclerEmpty; }
			set { _imageIndexRecyclerEmpty = value; }
		}

		public int ImageIndexRecyclerFull
		{
			get { return _imageIndexRecyclerFull; }
			set { _imageIndexRecyclerFull = value; }
		}
		public Guid RecyclerID
		{
			get { return _recyclerID; }
			set
			{
				_recyclerID = value;
				initNodeImage();
			}
		}

		public int ChildsCount => Nodes.Count;

        public PatientsCollection ListPatients
		{
			get
			{
				PatientsCollection res = new PatientsCollection();
				for (int i = 0; i < ChildsCount; i++)
				{
					// Children that are not PatientNode, such as subcategory nodes, are skipped.
					PatientNode node = Nodes[i] as PatientNode;
					if (node != null)
					{
						PatientInfo p = BelvaLor.BusinessLogic.Controller.CacheController.PatientCache.Get(node.PatientId);
						res.Add(p);
					}
				}
				return res;
			}
		}
	}
}
