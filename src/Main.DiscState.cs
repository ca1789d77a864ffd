/*
 * Adds three private fields to the partial Main form class: a capacity count, a list of BurnAction
 * items and a refresh flag.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DVDVideoSoft.BurnUtils;
using DVDVideoSoft.DiscBurnerApi;
using DVDVideoSoft.DiscBurnerApi.MediaItem;
using DVDVideoSoft.DiscUtils;
using DVDVideoSoft.AppFxApi;
using DVDVideoSoft.AppFx;
using DVDVideoSoft.DialogForms;

namespace FreeDiscBurner
{
    public partial class Main : DvsMain
    {
        private long DiscCapacity;

        /// <summary>
        /// Starts as an empty list when Main is constructed, so it is not null before anything adds
        /// to it.
        /// </summary>
        private List<BurnAction> burnActions = new List<BurnAction>();

        private bool isRefreshingRecorders;
    }
}
