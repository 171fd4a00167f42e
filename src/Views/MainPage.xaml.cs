using ResultatsLotoApp.Helpers;
using ResultatsLotoApp.MenuItems;
using ResultatsLotoApp.Models;
using ResultatsLotoApp.Resources;
using ResultatsLotoApp.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ResultatsLotoApp.Views
{
	public partial class MainPage : MasterDetailPage
	{
		// Singleton (For PushAsync() for BuyKeepingDataView, BuyDecodingView and BuyFullIntegraleView)
		public static MainPage StaticMainPage;

		public ObservableCollection<MasterPageItem> menuList { get; set; }
		private readonly Dictionary<MasterPageItem, NavigationPage> _pages = new Dictionary<MasterPageItem, NavigationPage>();

		public MainPage()
		{
			// Singleton (For PushAsync() for BuyKeepingDataView, BuyDecodingView and BuyFullIntegraleView)
			StaticMainPage = this;

			InitializeComponent();

			menuList = GetPageItems();
			navigationDrawerList.ItemsSource = menuList;
			SetCulture();

			// Show the first menu item directly
			OnMenuItemSelected(null, new SelectedItemChangedEventArgs(menuList.First()));

			// Update Currency
			Task.Factory.StartNew(() => L10n.ConvertToRegion(GameRules.GetRules().SourceCurrencyRegion, 1d));
		}

		/// <summary>
		/// Prepare the ToolbarItem items: an optional text item (only when the app is not payant) that opens the page of factory2,
		/// and a help item that opens the page of factory
		/// </summary>
		/// <param name="factory">The help Page</param>
		/// <param name="texte2">The text of the optional item</param>
		/// <param name="factory2">The Page for the optional item</param>
		/// <returns></returns>
		private List<ToolbarItem> GetToolBarItem(Func<ContentPage> factory, string texte2 = null, Func<ContentPage> factory2 = null)
		{
			var rulesGame = GameRules.GetRules();
			// The List of ToolbarItems.
			var listitems = new List<ToolbarItem>();

			if(texte2 != null && factory2 != null && !rulesGame.IsPayant)
			{
				listitems.Add(new ToolbarItem
				{
					Text = texte2,
					Command = new Command(() =>
					{
						var nextPage = factory2();
						// Navigate to the page
						Detail.Navigation.PushAsync(nextPage);						
					})
				});
			}

			listitems.Add(new ToolbarItem
			{
				Icon = "ic_help_outline_white.png",
				Command = new Command(() =>
				{
					var nextPage = factory();
					// Navigate to the page
					Detail.Navigation.PushAsync(nextPage);
				})
			});
			return listitems;
		}

		private void SetCulture()
		{
			var rulesGame = GameRules.GetRules();
			lblotogagnant.Text = rulesGame.AppName;
			imgicone.Source = rulesGame.IconeLancementApp;
		}

		/// <summary>
		/// Update ToolbarItem Current Credits for Base ViewModel
		/// Only S'IL YEN A !
		/// </summary>
		public void PropertyChangedToolBarItem()
		{
			if(GameRules.GetRules().IsPayant)
				return;
			// Filter the MasterPageItems showing the credits
			var listitem = menuList.Where(s => s.Name == "seriesjouees" || s.Name == "seriesajouer" || s.Name == "flash");
			//Loop
			foreach(var item in listitem)
			{
				//Get the first ToolbarItem
				if(item.ToolbarItems.Count >= 1)
				{
					// We can modify Text, because the first is Current! See : GetToolBarItem
					item.ToolbarItems.First().Text = new LotoCredits().GetCurrentCreditsString;
				}
			}
		}

		private void OnMenuItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			var item = (MasterPageItem)e.SelectedItem;

			var count = menuList.Count;
			for(var i = 0; i < count; i++)
			{
				menuList[i].IsSelected = item.Id == menuList[i].Id;
			}

			DoSelectedItem(item);
		}

		public void DoSelectedItem(MasterPageItem item)
		{
			try
			{
				if(!_pages.ContainsKey(item)) // OPTION
				{
					var newPage = GetPage(item);
					_pages.Add(item, new NavigationPage(newPage));
				}
				else if(item.IsNotSingleton)  // OPTION
				{
					// On crée la page
					var newPage2 = GetPage(item);
					_pages[item] = new NavigationPage(newPage2);
				}

				Detail = _pages[item];
				IsPresented = false;
				item.IsSelected = true;
			}
			catch
			{
				item.IsSelected = true;
			}
		}

		/// <summary>
		/// Get Page from factory. OPTION : For PageFactory, After OnMenuItemSelected
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private Page GetPage(MasterPageItem item)
		{
			var page = item.PageFactory();
			foreach(var toolbaritem in item.ToolbarItems)
			{
				page.ToolbarItems.Add(toolbaritem);
			}
			return page;
		}

		/// <summary>
		/// Get Items with factory
		/// </summary>
		/// <returns></returns>
		private ObservableCollection<MasterPageItem> GetPageItems()
		{
			var menuItems = new ObservableCollection<MasterPageItem>();

			// GameRules (Names of pages, Icons, parpaing of menu)
			var rulesGame = GameRules.GetRules();

			// Get Shared.Credits
			var credits = new LotoCredits().GetCurrentCreditsString;

			// Add Items
			menuItems.Add(new MasterPageItem()
			{
				Id = 1,
				Title = L10n.Localize(ResourceMenu.Resultats),
				Icon = "ic_home{0}.png",
				// ResultsPageFactory() (Toutes les parties ont le même résultat)
				IsSelected = true, // HomeView Selected
				IsNotSingleton = false,
				ToolbarItems = GetToolBarItem(PageFactory.AideResultatsPageFactory()),
				// Factory Page
				PageFactory = rulesGame.FactoryEcranResultats
			});

			menuItems.Add(new MasterPageItem()
			{
				Id = 2,
				Name = "flash",
				Title = L10n.Localize(ResourceMenu.FlashGagnant),
				Icon = "ic_flash{0}.png",
				IsNotSingleton = false,
				ToolbarItems = GetToolBarItem(PageFactory.AideFlashGagnaPageFactory(), credits, PageFactory.MyAccountPageFactory()),
				PageFactory = PageFactory.FlashLotoPageFactory()
			});

			menuItems.Add(new MasterPageItem()
			{
				Id = 3,
				Title = L10n.Localize(ResourceMenu.StatistiquesBoules),
				Icon = "ic_grid_on{0}.png",
				IsNotSingleton = false, // OPTION
				ToolbarItems = GetToolBarItem(PageFactory.AideStatsPageFactory()),
				// Stats
				PageFactory = PageFactory.ResultatsPeriodePageFactory(() => new ResultatsPeriodeViewModel(false))
			});

			menuItems.Add(new MasterPageItem()
			{
				Id = 4,
				Title = string.Format(L10n.Localize(ResourceMenu.StatistiquesNumChance), rulesGame.NumChanceLibelle),
				Icon = "ic_grid_on{0}.png",
				IsNotSingleton = false, // OPTION
				ToolbarItems = GetToolBarItem(PageFactory.AideStatsPageFactory()),
				// Stats
				PageFactory = PageFactory.ResultatsPeriodePageFactory(() => new ResultatsPeriodeViewModel(true))
			});
			menuItems.Add(new MasterPageItem()
			{
				Id = 5,
				Name = "seriesajouer",
				Title = L10n.Localize(ResourceMenu.GrillesAJouer),
				Icon = "ic_thumbs_up{0}.png",
				IsNotSingleton = false,
				ToolbarItems = GetToolBarItem(PageFactory.AideGrillesAJouerPageFactory(), credits, PageFactory.MyAccountPageFactory()),
				PageFactory = rulesGame.FactoryEcranSeriesAJouer
			});
			menuItems.Add(new MasterPageItem()
			{
				Id = 6,
				Name = "seriesjouees",
				Title = L10n.Localize(ResourceMenu.GrillesJouees),
				Icon = "ic_thumbs_up{0}.png",
				IsNotSingleton = false,
				ToolbarItems = GetToolBarItem(PageFactory.AideGrillesJoueesPageFactory(), credits, PageFactory.MyAccountPageFactory()),
				PageFactory = rulesGame.FactoryEcranSeriesJouees
			});

			menuItems.Add(new MasterPageItem()
			{
				Id = 7,
				Title = L10n.Localize(ResourceMenu.Parametres),
				Icon = "ic_settings{0}.png",
				ToolbarItems = GetToolBarItem(PageFactory.AideOptionsPageFactory()),
				// Factory Page
				PageFactory = PageFactory.OptionsPageFactory()
			});
			menuItems.Add(new MasterPageItem()
			{
				Id = 8,
				Name = "compte",
				Title = L10n.Localize(ResourceMenu.MonCompte),
				Icon = "ic_perm_identity{0}.png",
				IsNotSingleton = true, // Singleton or Not
				ToolbarItems = GetToolBarItem(PageFactory.AideMonComptePageFactory()),
				// Factory Page
				PageFactory = PageFactory.MyAccountPageFactory()
			});
			menuItems.Add(new MasterPageItem()
			{
				Id = 9,
				Title = L10n.Localize(ResourceMenu.Aide),
				Icon = "ic_help_outline{0}.png",
				// Factory Page
				PageFactory = PageFactory.AidePageFactory()
			});
			menuItems.Add(new MasterPageItem()
			{
				Id = 10,
				Title = L10n.Localize(ResourceMenu.APropos),
				Icon = "ic_perm_identity{0}.png",
				// Factory Page
				PageFactory = PageFactory.AboutPageFactory()
			});

			return menuItems;
		}
	}
}
