// Stand-in for DevExpress: MVVMContext (DevExpress.Utils.MVVM), which makes the view model and binds control properties to it.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace DevExpress.Utils.MVVM
{
    public partial class MVVMContext : Component
    {
        private object viewModel;

        public MVVMContext(IContainer container)
        {
            container.Add(this);
        }

        public Type ViewModelType { get; set; }

        // The view model, made from ViewModelType on first use.
        public object ViewModel
        {
            get
            {
                if (viewModel == null && ViewModelType != null)
                {
                    viewModel = Activator.CreateInstance(ViewModelType);
                }
                return viewModel;
            }
        }

        public MVVMContextFluentAPI<TViewModel> OfType<TViewModel>()
        {
            return new MVVMContextFluentAPI<TViewModel>(this);
        }
    }

    public partial class MVVMContextFluentAPI<TViewModel>
    {
        private readonly MVVMContext context;

        internal MVVMContextFluentAPI(MVVMContext context)
        {
            this.context = context;
        }

        public TViewModel ViewModel
        {
            get { return (TViewModel)context.ViewModel; }
        }

        // Sets the target's property from the view model now and again whenever the view model
        // reports that the source property changed.
        public void SetBinding<TTarget, TValue>(TTarget target, Expression<Func<TTarget, TValue>> targetProperty, Expression<Func<TViewModel, TValue>> sourceProperty)
        {
            var property = (PropertyInfo)MemberOf(targetProperty.Body);
            string sourceName = MemberOf(sourceProperty.Body)?.Name;
            Func<TViewModel, TValue> read = sourceProperty.Compile();
            TViewModel model = ViewModel;
            property.SetValue(target, read(model));
            if (model is INotifyPropertyChanged notifying)
            {
                notifying.PropertyChanged += (sender, e) =>
                {
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == sourceName)
                    {
                        property.SetValue(target, read(model));
                    }
                };
            }
        }

        private static MemberInfo MemberOf(Expression body)
        {
            while (body is UnaryExpression unary)
            {
                body = unary.Operand;
            }
            return (body as MemberExpression)?.Member;
        }
    }
}
