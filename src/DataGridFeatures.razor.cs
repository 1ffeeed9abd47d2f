using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Syncfusion.Blazor.Grids;
using System;
using System.Threading.Tasks;
using Syncfusion.Blazor.Navigations;
using Syncfusion.Blazor.Data;
using System.Timers;

namespace SyncfusionBlazorApp5_GridTest_DblClick.Pages
{
    public partial class DataGridFeatures : IDisposable
    {

        [Inject] IJSRuntime JSRuntime { get; set; }

        /// <summary>
        /// Holds the string from GetPersistData; stays null until Save State is clicked, so Set
        /// State before any save leaves the grid as it is.
        /// </summary>
        public string _state;

        async Task OnSaveClickHandler()
        {
            _state = await this.Grid.GetPersistData();
        }

        /// <summary>
        /// Restores the layout last captured by Save State.
        /// </summary>
        async Task OnSetClickHandler()
        {
            if (_state != null)
                await this.Grid.SetPersistData(_state);
        }

        async Task OnResetClickHandler()
        {
            await this.Grid.ResetPersistData();
        }
    }
}
