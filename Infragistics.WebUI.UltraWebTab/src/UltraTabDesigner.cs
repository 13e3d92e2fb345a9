namespace Infragistics.WebUI.UltraWebTab {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Web.UI.Design;
    using System.Web.UI.WebControls;
    using Infragistics.WebUI.Shared;

    /// <summary>
    ///      Control designer for the tab control.
    /// </summary>
    public class UltraTabDesigner : System.Web.UI.Design.ControlDesigner {
        private bool customVerbsAdded = false;
        
        /// <summary>
        ///      A collection of designer verb objects associated with this designer.
        /// </summary>
        public override DesignerVerbCollection Verbs {
            get {
                DesignerVerbCollection collection = base.Verbs;
                if (!customVerbsAdded
                    && Component is IUltraLicensedComponent
                    && collection != null) {
                    collection.Add(new DesignerVerb("About", new EventHandler(ShowAboutBox)));
                    customVerbsAdded = true;
                }
                return collection;
            }
        }

        private void ShowAboutBox(object sender, EventArgs e) {
            IUltraLicensedComponent control = Component as IUltraLicensedComponent;
            if (control != null) {
                AboutDialog aboutDialog = new AboutDialog(control);
                aboutDialog.ShowDialog();
                aboutDialog.Dispose();
            }
        }

        /// <summary>
        ///     Indicates whether or not this designer allows resize.
        /// </summary>
        public override bool AllowResize {
            get {return true;}
        }

        protected override void OnControlResize() {
            UpdateDesignTimeHtml();
        }
        
        /// <summary>
        ///      Called to get the design-time HTML.
        /// </summary>
        public override string GetDesignTimeHtml() {
            if (Component is UltraWebTab)
                ((UltraWebTab)Component).rp.designMode = true;
            return base.GetDesignTimeHtml ();
        }


    }
}
