using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api {
    // Metadata.xml XPath interface node: path="/api/package[@name='com.google.android.gms.common.api']/interface[@name='Result']"
    public interface Result {

        // Metadata.xml XPath method node: path="/api/package[@name='com.google.android.gms.common.api']/interface[@name='Result']/method[@name='getStatus' and count(parameter)=0]"
        Status getStatus();
    }
}
