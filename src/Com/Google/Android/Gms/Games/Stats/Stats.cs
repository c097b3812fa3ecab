/*
 * Declares a games stats service whose loadPlayerStats takes a GoogleApiClient and a flag and
 * returns a pending player-stats result.
 */
using UnityEngine;

namespace Com.Google.Android.Gms.Games.Stats {
    // Metadata.xml XPath interface node: path="/api/package[@name='com.google.android.gms.games.stats']/interface[@name='Stats']"
    public interface Stats {


        global::Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(global::Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }
}
