/*
 * Draws a product text field and a button that sends a Canvas pay request for the typed product.
 */
namespace Facebook.Unity.Example {
    using UnityEngine;

    internal class Pay : MenuBase {
        private string payProduct = string.Empty;

        protected override void GetGui() {
            this.LabelAndTextField("Product: ", ref this.payProduct);

            if (this.Button("Call Pay")) {
                this.CallFBPay();
            }

            GUILayout.Space(10);
        }

        private void CallFBPay() {
            // Quantity is fixed at 1, the optional arguments are null, and the response goes to
            // HandleResult.
            FB.Canvas.Pay(this.payProduct, "purchaseitem", 1, null, null, null, null, null, this.HandleResult);
        }
    }
}
