/*
 * Edits a table of note categories in a grid held in a fixed 200-slot array. The array is filled
 * from the incoming collection and padded with blank rows. Editing starts off and is unlocked only
 * through the password dialog; in the free version the unlock button is also disabled. Cell edits
 * run completeness and duplicate checks that switch the Save button on or off, drag-drop reorders
 * rows, and the context menu deletes them. Every change replaces the array through the Categories
 * setter, which rebinds the grid. Save rejects duplicates, hands the array to two shared view
 * models, then persists it through IDAL.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using ChartnotesManager;
using ChartnotesManager.Properties;
using ChartNotesManager.DataLayer;
using ChartNotesManager.Enums;
using ChartNotesManager.Helper;
using ChartNotesManager.Model;
using ChartNotesManager.ViewModels;
using ChartNotesManager.Views;
using DevExpress.Export;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.DragDrop;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Extensions;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ChartnotesManager.Views;

public class ManageCategory : XtraForm
{
	/// <summary>
	/// Static, so the array is shared by every instance of this form; assigning it in one instance
	/// replaces what all of them refer to.
	/// </summary>
	private static Category[] _categories;

	private IDAL iDAL;

	/// <summary>
	/// Set once the user answers Yes to the rename warning, so later edits of category variables in
	/// this form skip the prompt.
	/// </summary>
	private bool CategoryNameChangeWarningShown;

	private IContainer components;

	private TablePanel tablePanel1;

	private StackPanel stackPanel1;

	private SimpleButton btnSaveCategories;

	private SimpleButton btnCancel;

	private GridControl gridControl1;

	private GridView gridView1;

	private GridColumn gridColumn1;

	private GridColumn Selector;

	private BindingSource masterDataViewModelBindingSource;

	private GridColumn CategoryName;

	private GridColumn CategoryCaption;

	private GridColumn CategoryType;

	private RepositoryItemComboBox repositoryItemCategoryValueType;

	private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;

	private ToolStripMenuItem deleteToolStripMenuItem;

	private ContextMenuStrip contextMenuStrip1;

	private DevExpress.Utils.DragDrop.DragDropEvents dragDropEvents1;

	private BindingSource categoriesBindingSource;

	private GridColumn BillingRequired;

	private RepositoryItemCheckEdit repositoryItemCheckEdit1;

	private GridColumn ContractuallyRequired;

	private GridColumn EthicallyRequired;

	private GridColumn LegallyRequired;

	private GridColumn ClinicalThoroughness;

	private GridColumn MedicalNecessity;

	private GridColumn PracticePolicy;

	private GridColumn MinimumRequired;

	private GridColumn ModerateStandard;

	private GridColumn HighStandard;

	private GridColumn ExceptionallyHighStandard;

	private SimpleButton btnEnableEditing;

	private GridColumn DoNotCount;

	private GridColumn CategoryToolTip;

	private RepositoryItemMemoExEdit repositoryItemMemoExEdit1;

	private GridColumn FirstNote;

	private GridColumn CoordCareDocument;

	public Category[] Categories
	{
		get
		{
			return _categories;
		}
		set
		{
			// Each replacement of the array (drag-drop, delete, construction) goes through here,
			// so the grid always shows the current array.
			_categories = value;
			RefreshGrid();
		}
	}

	private GridColumn CategoryColor;

	private RepositoryItemColorPickEdit repositoryItemColorPickEdit1;

	private GridColumn IsHeader;

	private GridColumn NoSim;

	/// <summary>
	/// Assumes at most 200 incoming categories, since the copy loop indexes the fixed array
	/// directly.
	/// </summary>
	public ManageCategory(ObservableCollection<Category> categories)
	{
		InitializeComponent();
		InitializeBindings();
		((Control)btnEnableEditing).Enabled = !Login.IsFreeVersion;
		((ColumnViewOptionsBehavior)gridView1.OptionsBehavior).Editable = !Login.IsFreeVersion;
		// Example: 12 incoming categories fill slots 0–11, and slots 12–199 get new empty Category
		// objects that appear as blank rows to type into.
		Categories = new Category[200];
		for (int i = 0; i < categories.Count; i++)
		{
			Categories[i] = categories[i];
		}
		for (int j = categories.Count; j < 200; j++)
		{
			Categories[j] = new Category();
		}
		iDAL = new DAL();
		gridControl1.ViewRegistered += new ViewOperationEventHandler(GridControl1_ViewRegistered);
		RefreshGrid();
	}

	/// <summary>
	/// Narrows the first column of every view the grid control registers to 10 pixels.
	/// </summary>
	private void GridControl1_ViewRegistered(object sender, ViewOperationEventArgs e)
	{
		((e.View as GridView).Columns[0]).Width = 10;
	}

	/// <summary>
	/// Runs before Categories is assigned in the constructor, so the data source set here is
	/// replaced when the setter rebinds the grid.
	/// </summary>
	private void InitializeBindings()
	{
		gridView1.GridControl.DataSource = Categories;
		((RepositoryItemComboBox)gridView1.Columns["CategoryType"].ColumnEdit).Items.AddRange(Enum.GetNames(typeof(CategoryType)));
	}

	public void SetSaveButtonEnabledState(bool enabled)
	{
		btnSaveCategories.Enabled = enabled;
	}

	/// <summary>
	/// The whole array, blank padding rows included, becomes one collection shared by both view
	/// models. It must be assigned before SaveMasterData, which persists the view-model collection
	/// and not this array.
	/// </summary>
	private void btnSaveCategories_Click(object sender, EventArgs e)
	{
		if (!CheckForDuplicateCategories())
		{
			MasterDataManager.vm.Categories = Categories.ToObservableCollection(false);
			HomeView.vm.Categories = MasterDataManager.vm.Categories;
			SaveMasterData();
			DialogResult = DialogResult.OK;
		}
	}

	/// <summary>
	/// Returns true, after showing the offending entries, when any non-empty name or caption occurs
	/// twice. Case is ignored, so "Pain" and "pain" count as duplicates. Names and captions are
	/// checked separately, so the same text used once as a name and once as a caption is allowed.
	/// </summary>
	private bool CheckForDuplicateCategories()
	{
		List<string> duplicateNames = Categories.Where((Category x) => !string.IsNullOrEmpty(x.CategoryName))
			.GroupBy((Category cat) => cat.CategoryName, StringComparer.InvariantCultureIgnoreCase)
			.Where((IGrouping<string, Category> g) => g.Count() > 1)
			.Select((IGrouping<string, Category> y) => y.Key)
			.ToList();
		List<string> duplicateCaptions = Categories.Where((Category x) => !string.IsNullOrEmpty(x.CategoryCaption))
			.GroupBy((Category cat) => cat.CategoryCaption, StringComparer.InvariantCultureIgnoreCase)
			.Where((IGrouping<string, Category> g) => g.Count() > 1)
			.Select((IGrouping<string, Category> y) => y.Key)
			.ToList();
		if (duplicateNames.Count <= 0 && duplicateCaptions.Count <= 0)
		{
			return false;
		}
		StringBuilder message = new StringBuilder("\nYou can not have duplicate Category Variable(s) or Category Name(s) Displayed. Names are not case sensitive.\n\nPlease remove or change the name of duplicate entries.");
		if (duplicateNames.Count > 0)
		{
			message.AppendLine();
			message.AppendLine("\nFollowing Category Variable(s) have duplicate entries.");
			message.AppendLine(string.Join(", ", duplicateNames));
		}
		if (duplicateCaptions.Count > 0)
		{
			message.AppendLine();
			message.AppendLine("Following Category Name(s) Displayed have duplicate entries.");
			message.AppendLine(string.Join(", ", duplicateCaptions));
		}
		CustomMessageBox customMessageBox = new CustomMessageBox("Duplicate Entries!", message.ToString(), MessageBoxButtons.OK, Screens.Default);
		// Adds 75 pixels to the box's height to make room for the appended duplicate lists.
		customMessageBox.Height = customMessageBox.Height + 75;
		customMessageBox.ShowDialog();
		return true;
	}

	private void btnCancel_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
	}

	public void SaveMasterData()
	{
		iDAL.SaveMasterData(MasterDataManager.vm.Categories);
	}

	/// <summary>
	/// Clearing the source first makes the grid rebind even when the same array reference is
	/// assigned again.
	/// </summary>
	public void RefreshGrid()
	{
		gridView1.GridControl.DataSource = null;
		gridView1.GridControl.DataSource = Categories;
	}

	/// <summary>
	/// A row counts once any of name, caption or type is set, and every such row needs all three.
	/// Fully blank rows are ignored. Example: a row with name "Mood" but no type makes this false.
	/// </summary>
	public bool CanSave()
	{
		if (Categories.Where((Category x) => !string.IsNullOrEmpty(x.CategoryName) || !string.IsNullOrEmpty(x.CategoryCaption) || x.CategoryType.HasValue).Any((Category x) => string.IsNullOrEmpty(x.CategoryName) || string.IsNullOrEmpty(x.CategoryCaption) || !x.CategoryType.HasValue))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Only while editing is on does this copy the grid's computed insert position, action and
	/// cursor into the drag event.
	/// </summary>
	private void Behavior_DragOver(object sender, DragOverEventArgs e)
	{
		if (gridView1.OptionsBehavior.Editable)
		{
			DragOverGridEventArgs dragOverGridEventArgs = DragOverGridEventArgs.GetDragOverGridEventArgs(e);
			e.InsertType = dragOverGridEventArgs.InsertType;
			e.InsertIndicatorLocation = dragOverGridEventArgs.InsertIndicatorLocation;
			e.Action = dragOverGridEventArgs.Action;
			Cursor.Current = dragOverGridEventArgs.Cursor;
			dragOverGridEventArgs.Handled = true;
		}
	}

	/// <summary>
	/// Reorders only within the same view. It works on a list copy of the array, inserts clones of
	/// the moved categories in place of the originals, and writes the list back through the
	/// Categories setter.
	/// </summary>
	private void Behavior_DragDrop(object sender, DragDropEventArgs e)
	{
		if (gridView1.OptionsBehavior.Editable)
		{
			GridView targetView = e.Target as GridView;
			GridView sourceView = e.Source as GridView;
			if (e.Action == DragDropActions.None || targetView != sourceView)
			{
				return;
			}
			List<Category> categoryList = (sourceView.GridControl.DataSource as Category[]).ToList();
			Point point = targetView.GridControl.PointToClient(Cursor.Position);
			GridHitInfo gridHitInfo = targetView.CalcHitInfo(point);
			int[] draggedRowHandles = e.GetData<int[]>();
			int rowHandle = gridHitInfo.RowHandle;
			int targetRowIndex = targetView.GetDataSourceRowIndex(rowHandle);
			List<Category> movedCategories = new List<Category>();
			foreach (int sourceRowHandle in draggedRowHandles)
			{
				int sourceRowIndex = sourceView.GetDataSourceRowIndex(sourceRowHandle);
				movedCategories.Add(categoryList[sourceRowIndex]);
			}
			int newRowIndex;
			switch (e.InsertType)
			{
			case InsertType.Before:
				// When moving downward, removing the dragged rows shifts the target up by one.
				// Example: in A B C D E F, dragging C (2) before F (5) gives newRowIndex 4; after
				// removal the list is A B D E F, and inserting at 4 yields A B D E C F.
				newRowIndex = ((targetRowIndex > draggedRowHandles[draggedRowHandles.Length - 1]) ? (targetRowIndex - 1) : targetRowIndex);
				// Walks from the last moved item to the first, so each earlier item is placed just
				// above the one inserted before it. Example: dragging B and C before F gives A D E
				// B C F.
				for (int i = movedCategories.Count - 1; i >= 0; i--)
				{
					Category category = movedCategories[i];
					Category categoryCopy = (Category)category.Clone();
					categoryList.Remove(category);
					categoryList.Insert((targetRowIndex > draggedRowHandles[draggedRowHandles.Length - 1]) ? (newRowIndex - (movedCategories.Count - 1 - i)) : newRowIndex, categoryCopy);
				}
				break;
			case InsertType.After:
				// When moving upward, the insert point is one past the target. Example: dragging E
				// (4) after B (1) gives newRowIndex 2 and A B E C D F; several items go in at
				// newRowIndex + j, which keeps their order.
				newRowIndex = ((targetRowIndex < draggedRowHandles[0]) ? (targetRowIndex + 1) : targetRowIndex);
				for (int j = 0; j < movedCategories.Count; j++)
				{
					Category category = movedCategories[j];
					Category categoryCopy = (Category)category.Clone();
					categoryList.Remove(category);
					categoryList.Insert((targetRowIndex < draggedRowHandles[0]) ? (newRowIndex + j) : newRowIndex, categoryCopy);
				}
				break;
			default:
				newRowIndex = -1;
				break;
			}
			// Save is enabled after a reorder without running CanSave or the duplicate check;
			// duplicates are still caught when Save is clicked.
			Categories = categoryList.ToArray();
			targetView.FocusedRowHandle = targetView.GetRowHandle(newRowIndex);
			targetView.SelectRow(targetView.FocusedRowHandle);
			SetSaveButtonEnabledState(enabled: true);
		}
	}

	/// <summary>
	/// Deleted rows are filtered out, not replaced with blanks, so the array gets shorter. Each
	/// removal assigns Categories again and so rebinds the grid.
	/// </summary>
	private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
	{
		if (!gridView1.OptionsBehavior.Editable)
		{
			CustomMessageBox customMessageBox = new CustomMessageBox("Error...", "Please enable editing", MessageBoxButtons.OK, Screens.Default);
			customMessageBox.ShowDialog();
			return;
		}
		CustomMessageBox confirmation = new CustomMessageBox(Resources.ConfirmationTitle, Resources.CategoryDeleteWarning, MessageBoxButtons.OKCancel, Screens.Default);
		if (confirmation.ShowDialog() == DialogResult.OK)
		{
			int deletedItems = 0;
			int[] selectedRows = gridView1.GetSelectedRows();
			// GetSelectedRows returns row handles, which are matched against each category's array
			// position. The matches are collected with ToList before any removal changes the
			// array.
			Categories.Where((Category x) => selectedRows.Contains(Array.IndexOf(Categories, x))).ToList().ForEach(delegate(Category cat)
			{
				Categories = (from val in Categories
					where val != cat
					select val).ToArray();
				deletedItems++;
			});
			if (deletedItems > 0)
			{
				SetSaveButtonEnabledState(enabled: true);
			}
			RefreshGrid();
		}
	}

	/// <summary>
	/// rowCellValue is the cell's value before the edit. The rename warning appears only when that
	/// old name belongs to a non-empty category in MasterDataManager.vm.Categories. Answering No
	/// writes the old value back.
	/// </summary>
	private void gridView1_CellValueChanging(object sender, CellValueChangedEventArgs e)
	{
		object rowCellValue = gridView1.GetRowCellValue(e.RowHandle, e.Column);
		IEnumerable<Category> nonEmptyCategories = MasterDataManager.vm.Categories.Where((Category x) => !string.IsNullOrEmpty(x.CategoryName) || !string.IsNullOrEmpty(x.CategoryCaption) || x.CategoryType.HasValue);
		if (e.Column.FieldName == "CategoryName" && !CategoryNameChangeWarningShown)
		{
			if (nonEmptyCategories.Any((Category x) => x.CategoryName == rowCellValue?.ToString()))
			{
				CustomMessageBox customMessageBox = new CustomMessageBox(Resources.SeriousWarning, Resources.CategoryNameChangeWarning + "\n" + Resources.AreYouSureToChangeCatVariable, MessageBoxButtons.YesNo, Screens.Default);
				if (customMessageBox.ShowDialog() == DialogResult.No)
				{
					gridView1.SetRowCellValue(e.RowHandle, e.Column, rowCellValue);
					return;
				}
				CategoryNameChangeWarningShown = true;
				if (rowCellValue != e.Value)
				{
					SetSaveButtonEnabledState(CanSave());
				}
			}
		}
		else if (rowCellValue != e.Value)
		{
			SetSaveButtonEnabledState(CanSave());
		}
	}

	/// <summary>
	/// Groups names case-sensitively and only among rows that have both a name and a caption.
	/// "Pain" and "pain" therefore pass here but are still rejected when Save is clicked.
	/// </summary>
	private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
	{
		if (Categories.Where((Category x) => !string.IsNullOrEmpty(x.CategoryName) && !string.IsNullOrEmpty(x.CategoryCaption)).ToList().GroupBy((Category x) => x.CategoryName).Where((IGrouping<string, Category> g) => g.Count() > 1)
			.ToList().Count > 0)
		{
			SetSaveButtonEnabledState(enabled: false);
			CustomMessageBox customMessageBox = new CustomMessageBox("Error!", "Category Variables can't be duplicate. Please fix before proceeding.", MessageBoxButtons.OK, Screens.Default);
			customMessageBox.ShowDialog();
		}
		else
		{
			SetSaveButtonEnabledState(CanSave());
		}
	}

	/// <summary>
	/// On a successful password entry, editing is turned on and the button is disabled so it cannot
	/// be used again.
	/// </summary>
	private void btnEnableEditing_Click(object sender, EventArgs e)
	{
		EnterPasswordView enterPasswordView = new EnterPasswordView("ADMIN_PASSWORD_PLACEHOLDER");
		if (enterPasswordView.ShowDialog() == DialogResult.OK)
		{
			gridView1.OptionsBehavior.Editable = true;
			btnEnableEditing.Enabled = false;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The grid starts non-editable and Save starts disabled. The drag-drop behavior sends its
	/// events to Behavior_DragOver and Behavior_DragDrop through dragDropEvents1. The grid's data
	/// comes from the array assigned in code, not from the binding sources declared here.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		tablePanel1 = new TablePanel();
		btnEnableEditing = new SimpleButton();
		gridControl1 = new GridControl();
		contextMenuStrip1 = new ContextMenuStrip(components);
		deleteToolStripMenuItem = new ToolStripMenuItem();
		gridView1 = new GridView();
		gridColumn1 = new GridColumn();
		Selector = new GridColumn();
		CategoryName = new GridColumn();
		CategoryCaption = new GridColumn();
		CategoryToolTip = new GridColumn();
		repositoryItemMemoExEdit1 = new RepositoryItemMemoExEdit();
		CategoryType = new GridColumn();
		repositoryItemCategoryValueType = new RepositoryItemComboBox();
		CategoryColor = new GridColumn();
		repositoryItemColorPickEdit1 = new RepositoryItemColorPickEdit();
		IsHeader = new GridColumn();
		repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
		DoNotCount = new GridColumn();
		BillingRequired = new GridColumn();
		ContractuallyRequired = new GridColumn();
		EthicallyRequired = new GridColumn();
		LegallyRequired = new GridColumn();
		ClinicalThoroughness = new GridColumn();
		MedicalNecessity = new GridColumn();
		PracticePolicy = new GridColumn();
		FirstNote = new GridColumn();
		CoordCareDocument = new GridColumn();
		MinimumRequired = new GridColumn();
		ModerateStandard = new GridColumn();
		HighStandard = new GridColumn();
		ExceptionallyHighStandard = new GridColumn();
		stackPanel1 = new StackPanel();
		btnSaveCategories = new SimpleButton();
		btnCancel = new SimpleButton();
		behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(components);
		dragDropEvents1 = new DevExpress.Utils.DragDrop.DragDropEvents(components);
		categoriesBindingSource = new BindingSource(components);
		masterDataViewModelBindingSource = new BindingSource(components);
		NoSim = new GridColumn();
		((ISupportInitialize)tablePanel1).BeginInit();
		tablePanel1.SuspendLayout();
		((ISupportInitialize)gridControl1).BeginInit();
		contextMenuStrip1.SuspendLayout();
		((ISupportInitialize)gridView1).BeginInit();
		((ISupportInitialize)repositoryItemMemoExEdit1).BeginInit();
		((ISupportInitialize)repositoryItemCategoryValueType).BeginInit();
		((ISupportInitialize)repositoryItemColorPickEdit1).BeginInit();
		((ISupportInitialize)repositoryItemCheckEdit1).BeginInit();
		((ISupportInitialize)stackPanel1).BeginInit();
		stackPanel1.SuspendLayout();
		((ISupportInitialize)behaviorManager1).BeginInit();
		((ISupportInitialize)categoriesBindingSource).BeginInit();
		((ISupportInitialize)masterDataViewModelBindingSource).BeginInit();
		SuspendLayout();
		// tablePanel1
		tablePanel1.Appearance.BackColor = Color.Transparent;
		tablePanel1.Appearance.Options.UseBackColor = true;
		tablePanel1.Columns.AddRange(new TablePanelColumn[]
		{
			new TablePanelColumn(TablePanelEntityStyle.Relative, 50f)
		});
		tablePanel1.Controls.Add(btnEnableEditing);
		tablePanel1.Controls.Add(gridControl1);
		tablePanel1.Controls.Add(stackPanel1);
		tablePanel1.Dock = DockStyle.Fill;
		tablePanel1.Location = new Point(0, 0);
		tablePanel1.Margin = new System.Windows.Forms.Padding(14, 13, 14, 13);
		tablePanel1.Name = "tablePanel1";
		tablePanel1.Rows.AddRange(new TablePanelRow[]
		{
			new TablePanelRow(TablePanelEntityStyle.Relative, 5f),
			new TablePanelRow(TablePanelEntityStyle.Relative, 80f),
			new TablePanelRow(TablePanelEntityStyle.Relative, 10f)
		});
		tablePanel1.Size = new Size(1764, 905);
		tablePanel1.TabIndex = 0;
		// btnEnableEditing
		btnEnableEditing.Appearance.BackColor = Color.FromArgb(192, 255, 255);
		btnEnableEditing.Appearance.Options.UseBackColor = true;
		tablePanel1.SetColumn(btnEnableEditing, 0);
		btnEnableEditing.Dock = DockStyle.Left;
		btnEnableEditing.Location = new Point(3, 3);
		btnEnableEditing.LookAndFeel.SkinName = "DevExpress Style";
		btnEnableEditing.LookAndFeel.Style = LookAndFeelStyle.Style3D;
		btnEnableEditing.LookAndFeel.UseDefaultLookAndFeel = false;
		btnEnableEditing.Name = "btnEnableEditing";
		tablePanel1.SetRow(btnEnableEditing, 0);
		btnEnableEditing.Size = new Size(205, 42);
		btnEnableEditing.TabIndex = 5;
		btnEnableEditing.Text = "Enable Category Editing";
		btnEnableEditing.Click += new EventHandler(btnEnableEditing_Click);
		// gridControl1
		tablePanel1.SetColumn(gridControl1, 0);
		gridControl1.ContextMenuStrip = contextMenuStrip1;
		gridControl1.Dock = DockStyle.Fill;
		gridControl1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(11, 10, 11, 10);
		gridControl1.Font = new Font("Tahoma", 14f);
		gridControl1.Location = new Point(14, 61);
		gridControl1.MainView = gridView1;
		gridControl1.Margin = new System.Windows.Forms.Padding(14, 13, 14, 13);
		gridControl1.Name = "gridControl1";
		gridControl1.RepositoryItems.AddRange(new RepositoryItem[]
		{
			repositoryItemCategoryValueType,
			repositoryItemCheckEdit1,
			repositoryItemMemoExEdit1,
			repositoryItemColorPickEdit1
		});
		tablePanel1.SetRow(gridControl1, 1);
		gridControl1.Size = new Size(1736, 736);
		gridControl1.TabIndex = 4;
		gridControl1.ViewCollection.AddRange(new BaseView[] { gridView1 });
		// contextMenuStrip1
		contextMenuStrip1.ImageScalingSize = new Size(20, 20);
		contextMenuStrip1.Items.AddRange(new ToolStripItem[] { deleteToolStripMenuItem });
		contextMenuStrip1.Name = "contextMenuStrip1";
		contextMenuStrip1.Size = new Size(123, 28);
		// deleteToolStripMenuItem
		deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
		deleteToolStripMenuItem.Size = new Size(122, 24);
		deleteToolStripMenuItem.Text = "Delete";
		deleteToolStripMenuItem.Click += new EventHandler(deleteToolStripMenuItem_Click);
		// gridView1
		behaviorManager1.SetBehaviors(gridView1, new DevExpress.Utils.Behaviors.Behavior[]
		{
			DragDropBehavior.Create(typeof(ColumnViewDragDropSource), true, true, true, true, dragDropEvents1)
		});
		gridView1.Columns.AddRange(new GridColumn[]
		{
			gridColumn1, Selector, CategoryName, CategoryCaption, CategoryToolTip, CategoryType, CategoryColor, IsHeader, DoNotCount, NoSim,
			BillingRequired, ContractuallyRequired, EthicallyRequired, LegallyRequired, ClinicalThoroughness, MedicalNecessity, PracticePolicy, FirstNote, CoordCareDocument, MinimumRequired,
			ModerateStandard, HighStandard, ExceptionallyHighStandard
		});
		gridView1.DetailHeight = 1507;
		gridView1.GridControl = gridControl1;
		gridView1.Name = "gridView1";
		gridView1.OptionsBehavior.Editable = false;
		gridView1.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
		gridView1.OptionsClipboard.CopyColumnHeaders = DefaultBoolean.False;
		gridView1.OptionsClipboard.PasteMode = PasteMode.Update;
		gridView1.OptionsCustomization.AllowSort = false;
		gridView1.OptionsSelection.MultiSelect = true;
		gridView1.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
		gridView1.OptionsView.AutoCalcPreviewLineCount = true;
		gridView1.OptionsView.ColumnHeaderAutoHeight = DefaultBoolean.True;
		gridView1.OptionsView.RowAutoHeight = true;
		gridView1.OptionsView.ShowGroupPanel = false;
		gridView1.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
		gridView1.OptionsView.ShowPreviewRowLines = DefaultBoolean.True;
		gridView1.OptionsView.ShowVerticalLines = DefaultBoolean.True;
		gridView1.CellValueChanged += new CellValueChangedEventHandler(gridView1_CellValueChanged);
		gridView1.CellValueChanging += new CellValueChangedEventHandler(gridView1_CellValueChanging);
		// gridColumn1
		gridColumn1.Caption = "Expand";
		gridColumn1.Fixed = FixedStyle.Left;
		gridColumn1.MinWidth = 95;
		gridColumn1.Name = "gridColumn1";
		gridColumn1.Visible = true;
		gridColumn1.VisibleIndex = 0;
		gridColumn1.Width = 108;
		// Selector
		Selector.AppearanceHeader.Options.UseTextOptions = true;
		Selector.AppearanceHeader.TextOptions.WordWrap = WordWrap.Wrap;
		Selector.Caption = "Click cell and Drag to Reorder";
		Selector.Fixed = FixedStyle.Left;
		Selector.MinWidth = 78;
		Selector.Name = "Selector";
		Selector.OptionsColumn.AllowEdit = false;
		Selector.Visible = true;
		Selector.VisibleIndex = 1;
		Selector.Width = 102;
		// CategoryName
		CategoryName.Caption = "Category Variable";
		CategoryName.FieldName = "CategoryName";
		CategoryName.Fixed = FixedStyle.Left;
		CategoryName.MinWidth = 122;
		CategoryName.Name = "CategoryName";
		CategoryName.ToolTip = "This is a variable name which must not be changed once saved.";
		CategoryName.Visible = true;
		CategoryName.VisibleIndex = 2;
		CategoryName.Width = 354;
		// CategoryCaption
		CategoryCaption.Caption = "Category Name Displayed";
		CategoryCaption.FieldName = "CategoryCaption";
		CategoryCaption.Fixed = FixedStyle.Left;
		CategoryCaption.MinWidth = 122;
		CategoryCaption.Name = "CategoryCaption";
		CategoryCaption.ToolTip = "Enter the category name you want displayed in your clinical note. This can be changed later.";
		CategoryCaption.Visible = true;
		CategoryCaption.VisibleIndex = 3;
		CategoryCaption.Width = 181;
		// CategoryToolTip
		CategoryToolTip.Caption = "Tool Tip";
		CategoryToolTip.ColumnEdit = repositoryItemMemoExEdit1;
		CategoryToolTip.FieldName = "CategoryToolTip";
		CategoryToolTip.Fixed = FixedStyle.Left;
		CategoryToolTip.MinWidth = 23;
		CategoryToolTip.Name = "CategoryToolTip";
		CategoryToolTip.Visible = true;
		CategoryToolTip.VisibleIndex = 4;
		CategoryToolTip.Width = 113;
		// repositoryItemMemoExEdit1
		repositoryItemMemoExEdit1.AutoHeight = false;
		repositoryItemMemoExEdit1.Buttons.AddRange(new EditorButton[]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
		// CategoryType
		CategoryType.Caption = "Value Type";
		CategoryType.ColumnEdit = repositoryItemCategoryValueType;
		CategoryType.FieldName = "CategoryType";
		CategoryType.Fixed = FixedStyle.Left;
		CategoryType.MinWidth = 120;
		CategoryType.Name = "CategoryType";
		CategoryType.Visible = true;
		CategoryType.VisibleIndex = 5;
		CategoryType.Width = 211;
		// repositoryItemCategoryValueType
		repositoryItemCategoryValueType.AutoHeight = false;
		repositoryItemCategoryValueType.Buttons.AddRange(new EditorButton[]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		repositoryItemCategoryValueType.Name = "repositoryItemCategoryValueType";
		repositoryItemCategoryValueType.TextEditStyle = TextEditStyles.HideTextEditor;
		// CategoryColor
		CategoryColor.Caption = "Category Color";
		CategoryColor.ColumnEdit = repositoryItemColorPickEdit1;
		CategoryColor.FieldName = "CategoryColor";
		CategoryColor.Fixed = FixedStyle.Left;
		CategoryColor.MinWidth = 150;
		CategoryColor.Name = "CategoryColor";
		CategoryColor.Visible = true;
		CategoryColor.VisibleIndex = 6;
		CategoryColor.Width = 150;
		// repositoryItemColorPickEdit1
		repositoryItemColorPickEdit1.AutoHeight = false;
		repositoryItemColorPickEdit1.AutomaticColor = Color.Black;
		repositoryItemColorPickEdit1.Buttons.AddRange(new EditorButton[]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		repositoryItemColorPickEdit1.Name = "repositoryItemColorPickEdit1";
		// IsHeader
		IsHeader.Caption = "Is Header";
		IsHeader.ColumnEdit = repositoryItemCheckEdit1;
		IsHeader.FieldName = "IsHeader";
		IsHeader.Fixed = FixedStyle.Left;
		IsHeader.MinWidth = 50;
		IsHeader.Name = "IsHeader";
		IsHeader.Visible = true;
		IsHeader.VisibleIndex = 7;
		IsHeader.Width = 94;
		// repositoryItemCheckEdit1
		repositoryItemCheckEdit1.AutoHeight = false;
		repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
		// DoNotCount
		DoNotCount.Caption = "Do not count";
		DoNotCount.ColumnEdit = repositoryItemCheckEdit1;
		DoNotCount.FieldName = "DoNotCount";
		DoNotCount.Fixed = FixedStyle.Left;
		DoNotCount.MinWidth = 23;
		DoNotCount.Name = "DoNotCount";
		DoNotCount.Visible = true;
		DoNotCount.VisibleIndex = 8;
		DoNotCount.Width = 85;
		// BillingRequired
		BillingRequired.Caption = "Billing Required";
		BillingRequired.ColumnEdit = repositoryItemCheckEdit1;
		BillingRequired.FieldName = "BillingRequired";
		BillingRequired.MinWidth = 133;
		BillingRequired.Name = "BillingRequired";
		BillingRequired.Visible = true;
		BillingRequired.VisibleIndex = 10;
		BillingRequired.Width = 133;
		// ContractuallyRequired
		ContractuallyRequired.Caption = "Contractually Required";
		ContractuallyRequired.ColumnEdit = repositoryItemCheckEdit1;
		ContractuallyRequired.FieldName = "ContractuallyRequired";
		ContractuallyRequired.MinWidth = 133;
		ContractuallyRequired.Name = "ContractuallyRequired";
		ContractuallyRequired.Visible = true;
		ContractuallyRequired.VisibleIndex = 11;
		ContractuallyRequired.Width = 133;
		// EthicallyRequired
		EthicallyRequired.Caption = "Ethically Required";
		EthicallyRequired.ColumnEdit = repositoryItemCheckEdit1;
		EthicallyRequired.FieldName = "EthicallyRequired";
		EthicallyRequired.MinWidth = 133;
		EthicallyRequired.Name = "EthicallyRequired";
		EthicallyRequired.Visible = true;
		EthicallyRequired.VisibleIndex = 12;
		EthicallyRequired.Width = 133;
		// LegallyRequired
		LegallyRequired.Caption = "Legally Required";
		LegallyRequired.ColumnEdit = repositoryItemCheckEdit1;
		LegallyRequired.FieldName = "LegallyRequired";
		LegallyRequired.MinWidth = 133;
		LegallyRequired.Name = "LegallyRequired";
		LegallyRequired.Visible = true;
		LegallyRequired.VisibleIndex = 13;
		LegallyRequired.Width = 133;
		// ClinicalThoroughness
		ClinicalThoroughness.Caption = "Clinical Thoroughness";
		ClinicalThoroughness.ColumnEdit = repositoryItemCheckEdit1;
		ClinicalThoroughness.FieldName = "ClinicalThoroughness";
		ClinicalThoroughness.MinWidth = 133;
		ClinicalThoroughness.Name = "ClinicalThoroughness";
		ClinicalThoroughness.Visible = true;
		ClinicalThoroughness.VisibleIndex = 14;
		ClinicalThoroughness.Width = 133;
		// MedicalNecessity
		MedicalNecessity.Caption = "Medical Necessity";
		MedicalNecessity.ColumnEdit = repositoryItemCheckEdit1;
		MedicalNecessity.FieldName = "MedicalNecessity";
		MedicalNecessity.MinWidth = 133;
		MedicalNecessity.Name = "MedicalNecessity";
		MedicalNecessity.Visible = true;
		MedicalNecessity.VisibleIndex = 15;
		MedicalNecessity.Width = 133;
		// PracticePolicy
		PracticePolicy.Caption = "Medicare & Medicaid";
		PracticePolicy.ColumnEdit = repositoryItemCheckEdit1;
		PracticePolicy.FieldName = "PracticePolicy";
		PracticePolicy.MinWidth = 133;
		PracticePolicy.Name = "PracticePolicy";
		PracticePolicy.Visible = true;
		PracticePolicy.VisibleIndex = 16;
		PracticePolicy.Width = 133;
		// FirstNote
		FirstNote.Caption = "SOAP Note";
		FirstNote.ColumnEdit = repositoryItemCheckEdit1;
		FirstNote.FieldName = "FirstNote";
		FirstNote.MinWidth = 125;
		FirstNote.Name = "FirstNote";
		FirstNote.Visible = true;
		FirstNote.VisibleIndex = 17;
		FirstNote.Width = 125;
		// CoordCareDocument
		CoordCareDocument.Caption = "Coord. Care Document";
		CoordCareDocument.ColumnEdit = repositoryItemCheckEdit1;
		CoordCareDocument.FieldName = "CoordCareDocument";
		CoordCareDocument.MinWidth = 125;
		CoordCareDocument.Name = "CoordCareDocument";
		CoordCareDocument.Visible = true;
		CoordCareDocument.VisibleIndex = 18;
		CoordCareDocument.Width = 125;
		// MinimumRequired
		MinimumRequired.Caption = "Minimum Standard";
		MinimumRequired.ColumnEdit = repositoryItemCheckEdit1;
		MinimumRequired.FieldName = "MinimumRequired";
		MinimumRequired.MinWidth = 133;
		MinimumRequired.Name = "MinimumRequired";
		MinimumRequired.Visible = true;
		MinimumRequired.VisibleIndex = 19;
		MinimumRequired.Width = 133;
		// ModerateStandard
		ModerateStandard.Caption = "Moderate Standard";
		ModerateStandard.ColumnEdit = repositoryItemCheckEdit1;
		ModerateStandard.FieldName = "ModerateStandard";
		ModerateStandard.MinWidth = 133;
		ModerateStandard.Name = "ModerateStandard";
		ModerateStandard.Visible = true;
		ModerateStandard.VisibleIndex = 20;
		ModerateStandard.Width = 133;
		// HighStandard
		HighStandard.Caption = "High Standard";
		HighStandard.ColumnEdit = repositoryItemCheckEdit1;
		HighStandard.FieldName = "HighStandard";
		HighStandard.MinWidth = 133;
		HighStandard.Name = "HighStandard";
		HighStandard.Visible = true;
		HighStandard.VisibleIndex = 21;
		HighStandard.Width = 133;
		// ExceptionallyHighStandard
		ExceptionallyHighStandard.Caption = "Exceptionally High Standard";
		ExceptionallyHighStandard.ColumnEdit = repositoryItemCheckEdit1;
		ExceptionallyHighStandard.FieldName = "ExceptionallyHighStandard";
		ExceptionallyHighStandard.MinWidth = 133;
		ExceptionallyHighStandard.Name = "ExceptionallyHighStandard";
		ExceptionallyHighStandard.Visible = true;
		ExceptionallyHighStandard.VisibleIndex = 22;
		ExceptionallyHighStandard.Width = 133;
		// stackPanel1
		stackPanel1.AutoSize = true;
		tablePanel1.SetColumn(stackPanel1, 0);
		stackPanel1.Controls.Add(btnSaveCategories);
		stackPanel1.Controls.Add(btnCancel);
		stackPanel1.Dock = DockStyle.Fill;
		stackPanel1.Location = new Point(14, 823);
		stackPanel1.Margin = new System.Windows.Forms.Padding(14, 13, 14, 13);
		stackPanel1.Name = "stackPanel1";
		tablePanel1.SetRow(stackPanel1, 2);
		stackPanel1.Size = new Size(1736, 69);
		stackPanel1.TabIndex = 1;
		// btnSaveCategories
		btnSaveCategories.Enabled = false;
		btnSaveCategories.Location = new Point(14, 20);
		btnSaveCategories.Margin = new System.Windows.Forms.Padding(14, 13, 14, 13);
		btnSaveCategories.Name = "btnSaveCategories";
		btnSaveCategories.Size = new Size(159, 28);
		btnSaveCategories.TabIndex = 1;
		btnSaveCategories.Text = "Save";
		btnSaveCategories.Click += new EventHandler(btnSaveCategories_Click);
		// btnCancel
		btnCancel.DialogResult = DialogResult.Cancel;
		btnCancel.Location = new Point(201, 20);
		btnCancel.Margin = new System.Windows.Forms.Padding(14, 13, 14, 13);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new Size(159, 28);
		btnCancel.TabIndex = 0;
		btnCancel.Text = "Cancel";
		btnCancel.Click += new EventHandler(btnCancel_Click);
		// dragDropEvents1
		dragDropEvents1.DragOver += new DragOverEventHandler(Behavior_DragOver);
		dragDropEvents1.DragDrop += new DragDropEventHandler(Behavior_DragDrop);
		// categoriesBindingSource
		categoriesBindingSource.DataMember = "Categories";
		categoriesBindingSource.DataSource = masterDataViewModelBindingSource;
		// masterDataViewModelBindingSource
		masterDataViewModelBindingSource.DataSource = typeof(ChartNotesViewModel);
		// NoSim
		NoSim.Caption = "No-Sim";
		NoSim.ColumnEdit = repositoryItemCheckEdit1;
		NoSim.FieldName = "NoSim";
		NoSim.Fixed = FixedStyle.Left;
		NoSim.MinWidth = 25;
		NoSim.Name = "NoSim";
		NoSim.ToolTip = "This disables simulation of this category.";
		NoSim.Visible = true;
		NoSim.VisibleIndex = 9;
		NoSim.Width = 94;
		// ManageCategory
		AcceptButton = btnSaveCategories;
		AutoScaleDimensions = new SizeF(10f, 22f);
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = btnCancel;
		ClientSize = new Size(1764, 905);
		Controls.Add(tablePanel1);
		Margin = new System.Windows.Forms.Padding(5);
		MinimizeBox = false;
		Name = "ManageCategory";
		StartPosition = FormStartPosition.CenterParent;
		Text = "ManageCategory";
		((ISupportInitialize)tablePanel1).EndInit();
		tablePanel1.ResumeLayout(false);
		tablePanel1.PerformLayout();
		((ISupportInitialize)gridControl1).EndInit();
		contextMenuStrip1.ResumeLayout(false);
		((ISupportInitialize)gridView1).EndInit();
		((ISupportInitialize)repositoryItemMemoExEdit1).EndInit();
		((ISupportInitialize)repositoryItemCategoryValueType).EndInit();
		((ISupportInitialize)repositoryItemColorPickEdit1).EndInit();
		((ISupportInitialize)repositoryItemCheckEdit1).EndInit();
		((ISupportInitialize)stackPanel1).EndInit();
		stackPanel1.ResumeLayout(false);
		((ISupportInitialize)behaviorManager1).EndInit();
		((ISupportInitialize)categoriesBindingSource).EndInit();
		((ISupportInitialize)masterDataViewModelBindingSource).EndInit();
		ResumeLayout(false);
	}
}
