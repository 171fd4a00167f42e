/*
 * Base of page models whose data reloads by pull-to-refresh: the command calls DoRefresh, which
 * runs the DoBeforeRefresh hook, awaits the subclass's SetData, then clears IsRefreshing so the
 * spinner stops.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace ResultatsLotoApp.ViewModels
{
    public abstract class RefreshingViewModel : BaseViewModel
    {
        private bool _isRefreshing;

        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set
            {
                _isRefreshing = value;
                OnPropertyChanged("IsRefreshing");
            }
        }

        public ICommand CmdRefreshGrid { get; set; }

        public Xamarin.Forms.DataGrid.DataGrid Grid { get; set; }

        protected RefreshingViewModel()
        {
            CmdRefreshGrid = new Command(async () => await DoRefresh(true));
        }

        public virtual void DoBeforeRefresh()
        {
        }

        public abstract Task SetData();

        public async Task DoRefresh(bool isPullToRefresh)
        {
            // With false, the hook is skipped and IsRefreshing is left as it is.
            if (isPullToRefresh)
            {
                DoBeforeRefresh();
            }

            await SetData();

            if (isPullToRefresh)
            {
                IsRefreshing = false;
            }
        }
    }
}
