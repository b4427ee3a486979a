/*
 * Registers a custom checked combo box editor with the DevExpress editor registry and supplies its
 * repository item, view info and popup form classes. The repository item's static constructor and
 * the editor's static constructor both call the registration method, so the editor name is
 * registered before either type is first used. The editor exposes Properties typed as the custom
 * repository item. It builds its popup from the custom popup form class, but only when a popup
 * control has been set.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System.ComponentModel;
using System.Drawing;
namespace ChartnotesManager
{
    [UserRepositoryItem("RegisterCustomCheckedComboEdit")]
    public class RepositoryItemCustomCheckedComboEdit : RepositoryItemCheckedComboBoxEdit
    {
        /// <summary>
        /// The same name is returned by both EditorTypeName overrides and used as the registration
        /// key, which is how the editor, its repository item and the registry entry find each
        /// other.
        /// </summary>
        public const string CustomEditName = "CustomCheckedComboEdit";
        static RepositoryItemCustomCheckedComboEdit() { RegisterCustomCheckedComboEdit(); }
        public RepositoryItemCustomCheckedComboEdit() : base() { }
        public override string EditorTypeName { get { return CustomEditName; } }
        public static void RegisterCustomCheckedComboEdit()
        {
            Image img = null;
            // Binds the editor name to the editor type, repository item type, view info type and a
            // button-edit painter; the null image means the entry carries no toolbox bitmap.
            EditorRegistrationInfo.Default.Editors.Add(new
                EditorClassInfo(CustomEditName, typeof(CustomCheckedComboEdit),
                typeof(RepositoryItemCustomCheckedComboEdit),
                typeof(CustomCheckedComboEditViewInfo), new ButtonEditPainter(),
                true, img));
        }
        public override void Assign(RepositoryItem item)
        {
            // Batches change notifications while the base copies settings from the other item; the
            // finally block makes EndUpdate run even if the copy throws.
            BeginUpdate();
            try
            {
                base.Assign(item);
            }
            finally
            {
                EndUpdate();
            }
        }
    }
    [ToolboxItem(true)]
    public class CustomCheckedComboEdit : CheckedComboBoxEdit
    {
        static CustomCheckedComboEdit()
        {
            RepositoryItemCustomCheckedComboEdit.RegisterCustomCheckedComboEdit();
        }
        public CustomCheckedComboEdit() : base() { }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCustomCheckedComboEdit Properties
        {
            // The as cast yields null rather than throwing if the underlying repository item is
            // not the custom type.
            get { return base.Properties as RepositoryItemCustomCheckedComboEdit; }
        }
        public override string EditorTypeName
        {
            get { return RepositoryItemCustomCheckedComboEdit.CustomEditName; }
        }
        protected override DevExpress.XtraEditors.Popup.PopupBaseForm CreatePopupForm()
        {
            // Without a popup control there is nothing to host, so no popup form is created.
            if (Properties.PopupControl == null) return null;
            return new CustomCheckedComboEditPopupForm(this);
        }
    }
    public class CustomCheckedComboEditViewInfo : PopupContainerEditViewInfo
    {
        public CustomCheckedComboEditViewInfo(RepositoryItem item) : base(item) { }
    }
    public class CustomCheckedComboEditPopupForm : DevExpress.XtraEditors.Popup.CheckedPopupContainerForm
    {
        public CustomCheckedComboEditPopupForm(CustomCheckedComboEdit ownerEdit) : base(ownerEdit) { }
    }
}
