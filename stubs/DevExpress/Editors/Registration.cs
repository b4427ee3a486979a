// Stand-in for DevExpress: editor registration, masks, view infos, painters and the error provider
// (DevExpress.XtraEditors.Registrator, .Mask, .ViewInfo, .Drawing, .DXErrorProvider).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Registrator
{
    // Names the static method that registers a custom editor.
    [AttributeUsage(AttributeTargets.Class)]
    public partial class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName)
        {
            RegisterMethodName = registerMethodName;
        }

        public string RegisterMethodName { get; }
    }

    public partial class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter,
            bool designTimeVisible, Image image)
        {
            Name = name;
            EditorType = editorType;
            PropertiesType = propertiesType;
            ViewInfoType = viewInfoType;
            Painter = painter;
            DesignTimeVisible = designTimeVisible;
            Image = image;
        }

        public string Name { get; }
        public Type EditorType { get; }
        public Type PropertiesType { get; }
        public Type ViewInfoType { get; }
        public BaseEditPainter Painter { get; }
        public bool DesignTimeVisible { get; }
        public Image Image { get; }
    }

    // Editors by name; adding a name again replaces its entry.
    public partial class EditorClassInfoCollection : KeyedCollection<string, EditorClassInfo>
    {
        public new void Add(EditorClassInfo info)
        {
            if (Contains(info.Name))
            {
                Remove(info.Name);
            }
            base.Add(info);
        }

        protected override string GetKeyForItem(EditorClassInfo item)
        {
            return item.Name;
        }
    }

    // The registry that turns an editor name into its editor and repository item.
    public partial class EditorRegistrationInfo
    {
        private static readonly EditorRegistrationInfo defaultInfo = new EditorRegistrationInfo();

        public EditorRegistrationInfo()
        {
            // Only these fourteen editor names are known to this stub, and Find throws for any
            // other name. DevExpress registers every editor it ships, such as ButtonEdit and
            // LookUpEdit.
            Register("BaseEdit", typeof(BaseEdit), typeof(RepositoryItem), typeof(BaseEditViewInfo));
            Register("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit), typeof(BaseEditViewInfo));
            Register("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit), typeof(BaseEditViewInfo));
            Register("DateEdit", typeof(DateEdit), typeof(RepositoryItemDateEdit), typeof(BaseEditViewInfo));
            Register("SpinEdit", typeof(SpinEdit), typeof(RepositoryItemSpinEdit), typeof(BaseEditViewInfo));
            Register("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit), typeof(BaseEditViewInfo));
            Register("RadioGroup", typeof(RadioGroup), typeof(RepositoryItemRadioGroup), typeof(BaseEditViewInfo));
            Register("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox), typeof(PopupContainerEditViewInfo));
            Register("PopupBaseEdit", typeof(PopupBaseEdit), typeof(RepositoryItemPopupBase), typeof(PopupContainerEditViewInfo));
            Register("MemoExEdit", typeof(MemoExEdit), typeof(RepositoryItemMemoExEdit), typeof(PopupContainerEditViewInfo));
            Register("PopupContainerEdit", typeof(PopupContainerEdit), typeof(RepositoryItemPopupContainerEdit), typeof(PopupContainerEditViewInfo));
            Register("CheckedComboBoxEdit", typeof(CheckedComboBoxEdit), typeof(RepositoryItemCheckedComboBoxEdit), typeof(PopupContainerEditViewInfo));
            Register("SearchLookUpEdit", typeof(SearchLookUpEdit), typeof(RepositoryItemSearchLookUpEdit), typeof(PopupContainerEditViewInfo));
            Register("ColorPickEdit", typeof(ColorPickEdit), typeof(RepositoryItemColorPickEdit), typeof(PopupContainerEditViewInfo));
        }

        public static EditorRegistrationInfo Default
        {
            get { return defaultInfo; }
        }

        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();

        private void Register(string name, Type editorType, Type propertiesType, Type viewInfoType)
        {
            // Every entry gets one of two empty painters, chosen by whether its view info is the
            // pop-up one, and a null image. DevExpress gives each editor its own painter class,
            // for example one for text editors and another for check editors, which draws that
            // editor.
            var painter = typeof(PopupContainerEditViewInfo).IsAssignableFrom(viewInfoType) ? new ButtonEditPainter() : new BaseEditPainter();
            Editors.Add(new EditorClassInfo(name, editorType, propertiesType, viewInfoType, painter, true, null));
        }

        private EditorClassInfo Find(string name)
        {
            if (!Editors.Contains(name))
            {
                throw new InvalidOperationException(string.Format("No editor is registered under the name '{0}'.", name));
            }
            return Editors[name];
        }

        public BaseEdit CreateEditor(string name)
        {
            return (BaseEdit)Activator.CreateInstance(Find(name).EditorType);
        }

        public RepositoryItem CreateRepositoryItem(string name)
        {
            return (RepositoryItem)Activator.CreateInstance(Find(name).PropertiesType);
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    // Named mask options (e.g. "useAdvancingCaret") kept for the editor.
    public partial class MaskSettings
    {
        private readonly Dictionary<string, object> options = new Dictionary<string, object>();

        public void Set(string name, object value)
        {
            options[name] = value;
        }

        public object Get(string name)
        {
            return options.TryGetValue(name, out object value) ? value : null;
        }

        public void Assign(MaskSettings source)
        {
            options.Clear();
            foreach (var pair in source.options)
            {
                options[pair.Key] = pair.Value;
            }
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    // What an editor shows for its repository item.
    public partial class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
        }

        public RepositoryItem Item { get; }
        public Rectangle Bounds { get; set; }
    }

    public partial class PopupContainerEditViewInfo : BaseEditViewInfo
    {
        public PopupContainerEditViewInfo(RepositoryItem item) : base(item)
        {
        }
    }

    public partial class CheckedListBoxViewInfo
    {
        // One painted item of a check list: its bounds and where its check box goes.
        public partial class CheckedItemInfo
        {
            public CheckedItemInfo(Rectangle bounds, Rectangle glyphRect, System.Windows.Forms.CheckState checkState)
            {
                Bounds = bounds;
                CheckArgs = new CheckObjectInfoArgs { GlyphRect = glyphRect, CheckState = checkState };
            }

            public Rectangle Bounds { get; }
            public CheckObjectInfoArgs CheckArgs { get; }
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public partial class BaseEditPainter
    {
    }

    public partial class ButtonEditPainter : BaseEditPainter
    {
    }

    // Where and how a check box is painted.
    public partial class CheckObjectInfoArgs
    {
        public Rectangle GlyphRect { get; set; }
        public System.Windows.Forms.CheckState CheckState { get; set; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public partial class DXErrorProvider : System.Windows.Forms.ErrorProvider
    {
    }
}
