using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api {
    // Metadata.xml XPath interface node: path="/api/package[@name='com.google.android.gms.common.api']/interface[@name='ResultCallback']"
    public interface ResultCallback<R> where R : Result {

        // Metadata.xml XPath method node: path="/api/package[@name='com.google.android.gms.common.api']/interface[@name='ResultCallback']/method[@name='onResult' and count(parameter)=1 and parameter[1][@type='R']]"
        void onResult(R arg_Result_1);
    }
}
