using UnityEngine;

namespace Com.Google.Android.Gms.Games.Stats {
    // Metadata.xml XPath interface node: path="/api/package[@name='com.google.android.gms.games.stats']/interface[@name='Stats_LoadPlayerStatsResult']"
    public interface Stats_LoadPlayerStatsResult : global::Com.Google.Android.Gms.Common.Api.Result {


        // Metadata.xml XPath method node: path="/api/package[@name='com.google.android.gms.games.stats']/interface[@name='Stats_LoadPlayerStatsResult']/method[@name='getPlayerStats' and count(parameter)=0]"
        PlayerStats getPlayerStats();
    }
}
