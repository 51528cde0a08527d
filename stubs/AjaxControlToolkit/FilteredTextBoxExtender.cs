// Stand-in for the AjaxControlToolkit's FilteredTextBoxExtender (the toolkit is not served by any
// registry). A small working replacement: it makes its target text box accept, in the browser,
// only the characters its FilterType and ValidChars allow.
using System;
using System.Web.UI;

namespace AjaxControlToolkit
{
    /// <summary>
    /// A TargetControlID that matches no control makes this stub render nothing, unlike the
    /// toolkit's extender, which throws an InvalidOperationException when its target control cannot
    /// be found.
    /// </summary>
    [Flags]
    public enum FilterTypes
    {
        Custom = 1,
        Numbers = 2,
        UppercaseLetters = 4,
        LowercaseLetters = 8
    }

    public class FilteredTextBoxExtender : Control
    {
        public FilterTypes FilterType { get; set; }
        public string TargetControlID { get; set; }
        public string ValidChars { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Control target = NamingContainer.FindControl(TargetControlID);
            if (target == null)
                return;
            string allowed = "";
            if ((FilterType & FilterTypes.Numbers) != 0)
                allowed += "0123456789";
            if ((FilterType & FilterTypes.UppercaseLetters) != 0)
                allowed += "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            if ((FilterType & FilterTypes.LowercaseLetters) != 0)
                allowed += "abcdefghijklmnopqrstuvwxyz";
            if ((FilterType & FilterTypes.Custom) != 0)
                allowed += ValidChars;
            string script = "(function(){var box=document.getElementById('" + target.ClientID + "');if(!box)return;"
                + "var ok=" + System.Web.HttpUtility.JavaScriptStringEncode(allowed, true) + ";"
                + "box.onkeypress=function(e){e=e||window.event;var code=e.charCode||e.keyCode;"
                + "if(code<32||e.ctrlKey||e.altKey)return true;return ok.indexOf(String.fromCharCode(code))>=0;};"
                + "box.onpaste=function(){var b=this;setTimeout(function(){var v='';for(var i=0;i<b.value.length;i++)"
                + "if(ok.indexOf(b.value.charAt(i))>=0)v+=b.value.charAt(i);b.value=v;},0);};})();";
            ScriptManager.RegisterStartupScript(this, GetType(), ClientID, script, true);
        }
    }
}
