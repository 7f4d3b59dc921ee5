using BrilaVel.Model.Orders;
using BrilaVel.ViewModel.Setting;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SellerOrderProductsPage : ContentPage
    {
        public SellerOrderProductsPage()
        {
            InitializeComponent();


            FilterPickerControl.SelectedItems = new List<Picker>
            {
                StatePicker,
                StatusPicker,
            };
            ApplyFilterStatePickerData();
            ApplyFilterStatusPickerData();
            PageTitle.Text = App.Localization.GetResource("AccoutMenuOrderTitle");
            PageTitle1.Text = PageTitle.Text;
            ListViewProduct.DataSource = ListViewProduct.DataSource as MineSellerOrderProductStateViewModel;

#if IOS
            Grid.SetRowSpan(FilterPickerControl,1);
#endif
        }

        private static DataTemplate CreateOrderProductTemplate()
        {
            return new DataTemplate(() =>
            {
                var productImage = new Image();
                productImage.SetBinding(Image.SourceProperty, nameof(SellerOrderProduct.Image));

                var titleLabel = new Label();
                titleLabel.SetBinding(Label.TextProperty, nameof(SellerOrderProduct.Title));

                var descriptionLabel = new Label();
                descriptionLabel.SetBinding(Label.TextProperty, nameof(SellerOrderProduct.Description));

                var statusLabel = new Label();
                statusLabel.SetBinding(Label.TextProperty, nameof(SellerOrderProduct.StatusName));

                var itemsLayout = new StackLayout();
                itemsLayout.SetBinding(BindableLayout.ItemsSourceProperty, nameof(SellerOrderProduct.OrderProductItems));

                var statusTap = new TapGestureRecognizer();
                statusTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, nameof(SellerOrderProduct.Id));
                statusLabel.GestureRecognizers.Add(statusTap);

                var container = new StackLayout
                {
                    Children =
                    {
                        productImage,
                        titleLabel,
                        descriptionLabel,
                        statusLabel,
                        itemsLayout,
                    }
                };
                container.SetBinding(Element.ClassIdProperty, nameof(SellerOrderProduct.Id));
                return container;
            });
        }

        protected override void OnAppearing()
        {
            Task.Run(async () =>
            {
                await Task.Delay(TimeSpan.FromMilliseconds(500), CancellationToken.None);
                Dispatcher.BeginInvokeOnMainThread(() =>
                {
                    ApplyFilterStatePickerData();
                    ApplyFilterStatusPickerData();
                });
            });
            Task.Run(async () =>
            {
                await Task.Delay(TimeSpan.FromMilliseconds(500), CancellationToken.None);
                Dispatcher.BeginInvokeOnMainThread(async () => await ListViewProduct.RunApplyFilter());
            });

            MessagingCenter.Subscribe<Object, object>(this, "AppearingAddAttachment", (s, e) =>
            {
                Task.Run(async () =>
                {
                    await Task.Delay(TimeSpan.FromMilliseconds(500), CancellationToken.None);
                    Dispatcher.BeginInvokeOnMainThread(() =>
                    {
                        ApplyFilterStatePickerData(e);
                        ApplyFilterStatusPickerData(e);
                    });
                });
                Task.Run(async () =>
                {
                    await Task.Delay(TimeSpan.FromMilliseconds(500), CancellationToken.None);
                    Dispatcher.BeginInvokeOnMainThread(async () => await ListViewProduct.RunApplyFilter());
                });
            });
            ListViewProduct.PullToRefreshCommand?.Execute(null);
            MessagingCenter.Unsubscribe<Object, object>(this, "AppearingUpdateOrder");
        }
    }
}
