/*
 * Builds the seller account page in code: a header bar, account labels bound to the page's binding
 * context, and a paged list with its own view model.
 */
using BrilaVel.ViewModel.SellerAcc;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.SellerAcc
{
	public partial class SellerAccPage : ContentPage
	{
		private Label LblDesc;
		private Label LblFullName;
		private Label LblMobile;
		private Label LblAccCode;
		private SfListView LvSellerAcc;

		private static string FontResource(string key)
		{
			return (string)Application.Current.Resources[key];
		}

		private object LoadKardexItemTemplate()
		{
			return new KardexItemTemplate().LoadDataTemplate();
		}

		/// <summary>
		/// The list passes itself as its load-more command parameter.
		/// </summary>
		private void InitializeComponent()
		{
			NavigationPage.SetHasNavigationBar(this, false);
			BackgroundColor = new Color(0.9254902005195618, 0.9254902005195618, 0.9254902005195618, 1d);
			FlowDirection = FlowDirection.RightToLeft;

			var root = new Grid { RowSpacing = 0 };
			root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
			root.RowDefinitions.Add(new RowDefinition());

			var header = new StackLayout
			{
				Padding = new Thickness(10, 0),
				BackgroundColor = Color.White,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Horizontal,
				Spacing = 0,
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			var btnExportPdf = new ImageButton
			{
				Margin = new Thickness(0),
				Padding = new Thickness(6),
				BackgroundColor = Color.White,
				HorizontalOptions = LayoutOptions.Start,
				IsVisible = false,
				Source = new FontImageSource
				{
					FontFamily = FontResource("AwesomeRegular"),
					Glyph = "\uF1C1",
					Color = Color.Black,
					Size = 20
				}
			};
			btnExportPdf.Clicked += BtnExportPdf_OnClicked;
			header.Children.Add(btnExportPdf);

			header.Children.Add(new Label
			{
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				Text = "صورت حساب",
				VerticalTextAlignment = TextAlignment.Center,
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				TextColor = Color.Black,
				FontFamily = FontResource("BoldFont")
			});

			var btnPageBack = new ImageButton
			{
				Padding = new Thickness(6),
				BackgroundColor = Color.White,
				HorizontalOptions = LayoutOptions.End,
				Source = new FontImageSource
				{
					FontFamily = FontResource("AwesomeRegular"),
					Glyph = "\uF00D",
					Color = Color.Black,
					Size = 20
				}
			};
			btnPageBack.Clicked += BtnPageBack_OnClicked;
			header.Children.Add(btnPageBack);

			root.Children.Add(header);

			var body = new StackLayout { Margin = new Thickness(0, 5, 0, 0) };
			Grid.SetRow(body, 1);

			var descPanel = new StackLayout { BackgroundColor = Color.White };
			LblDesc = new Label
			{
				StyleId = "LblDesc",
				Margin = new Thickness(20, 0),
				FontFamily = FontResource("BoldFont"),
				TextColor = Color.Black,
				MaxLines = 1,
				FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
				Padding = new Thickness(2, 0),
				HorizontalTextAlignment = TextAlignment.Start,
				VerticalTextAlignment = TextAlignment.Center,
				HeightRequest = 35
			};
			LblDesc.SetBinding(Label.TextProperty, "Description");
			descPanel.Children.Add(LblDesc);
			body.Children.Add(descPanel);

			var infoPanel = new StackLayout { Spacing = 0, BackgroundColor = Color.White };

			var nameRow = new StackLayout { Margin = new Thickness(20, 0), Orientation = StackOrientation.Horizontal };
			nameRow.Children.Add(new Label
			{
				Text = "نام : ",
				FontFamily = FontResource("BoldFont"),
				MaxLines = 1,
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				Padding = new Thickness(2),
				HorizontalOptions = LayoutOptions.Start,
				VerticalTextAlignment = TextAlignment.Center
			});
			LblFullName = new Label
			{
				StyleId = "LblFullName",
				FontFamily = FontResource("BoldFont"),
				TextColor = Color.Black,
				MaxLines = 1,
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				Padding = new Thickness(2),
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalTextAlignment = TextAlignment.Center
			};
			LblFullName.SetBinding(Label.TextProperty, "FullName");
			nameRow.Children.Add(LblFullName);
			nameRow.Children.Add(new Label
			{
				Text = "همراه : ",
				FontFamily = FontResource("BoldFont"),
				MaxLines = 1,
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				Padding = new Thickness(2),
				VerticalTextAlignment = TextAlignment.Center
			});
			LblMobile = new Label
			{
				StyleId = "LblMobile",
				FontFamily = FontResource("BoldFont"),
				TextColor = Color.Black,
				MaxLines = 1,
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				Padding = new Thickness(2),
				VerticalTextAlignment = TextAlignment.Center
			};
			LblMobile.SetBinding(Label.TextProperty, "Mobile");
			nameRow.Children.Add(LblMobile);
			infoPanel.Children.Add(nameRow);

			var codeRow = new StackLayout { Margin = new Thickness(20, 0), Orientation = StackOrientation.Horizontal };
			codeRow.Children.Add(new Label
			{
				Text = "کد : ",
				FontFamily = FontResource("BoldFont"),
				MaxLines = 1,
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				Padding = new Thickness(2),
				HorizontalOptions = LayoutOptions.Start,
				VerticalTextAlignment = TextAlignment.Center
			});
			LblAccCode = new Label
			{
				StyleId = "LblAccCode",
				FontFamily = FontResource("BoldFont"),
				TextColor = Color.Black,
				MaxLines = 1,
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				Padding = new Thickness(2),
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalTextAlignment = TextAlignment.Center
			};
			LblAccCode.SetBinding(Label.TextProperty, "Code");
			codeRow.Children.Add(LblAccCode);
			infoPanel.Children.Add(codeRow);

			body.Children.Add(infoPanel);

			var columnHeaders = new StackLayout { Spacing = 1, HorizontalOptions = LayoutOptions.FillAndExpand };

			var firstHeaderGrid = new Grid { ColumnSpacing = 1 };
			firstHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
			firstHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
			firstHeaderGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
			firstHeaderGrid.Children.Add(new Label
			{
				Text = "ردیف",
				FontFamily = FontResource("NormalFont"),
				MaxLines = 1,
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				Padding = new Thickness(2),
				Margin = new Thickness(0, 0, 25, 0),
				BackgroundColor = Color.White,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.FillAndExpand
			});
			var dateHeader = new Label
			{
				Text = "تاریخ",
				FontFamily = FontResource("NormalFont"),
				MaxLines = 1,
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				Padding = new Thickness(2),
				Margin = new Thickness(25, 0, 0, 0),
				BackgroundColor = Color.White,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetColumn(dateHeader, 1);
			firstHeaderGrid.Children.Add(dateHeader);
			columnHeaders.Children.Add(firstHeaderGrid);

			columnHeaders.Children.Add(new Label
			{
				Text = "شرح",
				FontFamily = FontResource("NormalFont"),
				MaxLines = 1,
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				Padding = new Thickness(2),
				Margin = new Thickness(25, 0, 25, 0),
				BackgroundColor = Color.White,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HeightRequest = 30
			});

			var secondHeaderGrid = new Grid { ColumnSpacing = 1 };
			secondHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
			secondHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
			secondHeaderGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
			secondHeaderGrid.Children.Add(new Label
			{
				Text = "بدهکار|بستانکار",
				FontFamily = FontResource("NormalFont"),
				MaxLines = 1,
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				Padding = new Thickness(2),
				Margin = new Thickness(0, 0, 25, 0),
				BackgroundColor = Color.White,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.FillAndExpand
			});
			var balanceHeader = new Label
			{
				Text = "مانده",
				FontFamily = FontResource("NormalFont"),
				MaxLines = 1,
				FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
				Padding = new Thickness(2),
				Margin = new Thickness(25, 0, 0, 0),
				BackgroundColor = Color.White,
				VerticalTextAlignment = TextAlignment.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetColumn(balanceHeader, 1);
			secondHeaderGrid.Children.Add(balanceHeader);
			columnHeaders.Children.Add(secondHeaderGrid);

			body.Children.Add(columnHeaders);

			LvSellerAcc = new SfListView
			{
				StyleId = "LvSellerAcc",
				AutoFitMode = AutoFitMode.Height,
				Orientation = Orientation.Vertical,
				SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
				VerticalOptions = LayoutOptions.FillAndExpand,
				FlowDirection = FlowDirection.RightToLeft,
				IsScrollBarVisible = false,
				LoadMoreOption = LoadMoreOption.AutoOnScroll,
				ItemSpacing = new Thickness(5),
				ItemTemplate = new DataTemplate(LoadKardexItemTemplate)
			};
			LvSellerAcc.SetBinding(SfListView.ItemsSourceProperty, "SellerAccKardexItemCollection");
			LvSellerAcc.ItemTapped += LvSellerAcc_OnItemTapped;
			LvSellerAcc.SetBinding(SfListView.LoadMoreCommandProperty, "LoadMoreItemsCommand");
			LvSellerAcc.SetBinding(SfListView.LoadMoreCommandParameterProperty, new Binding(".", source: LvSellerAcc));
			LvSellerAcc.SetBinding(SfListView.IsBusyProperty, "IsBusy");
			LvSellerAcc.BindingContext = new SellerAccKardexItemViewModel();
			body.Children.Add(LvSellerAcc);

			root.Children.Add(body);

			Content = root;
		}
	}
}
