// Stand-in for the Facebook SDK example's MenuBase: a menu page drawn with the engine stand-in's GUILayout, showing each result's outcome.
using UnityEngine;

namespace Facebook.Unity.Example
{
    internal abstract class MenuBase : MonoBehaviour
    {
        protected string Status { get; set; }

        protected string LastResponse { get; set; }

        protected abstract void GetGui();

        protected void OnGUI()
        {
            GetGui();
        }

        protected bool Button(string label)
        {
            return GUILayout.Button(label);
        }

        protected void LabelAndTextField(string label, ref string text)
        {
            GUILayout.Label(label);
            text = GUILayout.TextField(text);
        }

        /// <summary>Shows the result's outcome in Status and LastResponse and logs it.</summary>
        protected void HandleResult(IResult result)
        {
            if (result == null)
            {
                LastResponse = "Null Response";
            }
            else if (!string.IsNullOrEmpty(result.Error))
            {
                Status = "Error - Check log for details";
                LastResponse = "Error Response:\n" + result.Error;
            }
            else if (result.Cancelled)
            {
                Status = "Cancelled - Check log for details";
                LastResponse = "Cancelled Response:\n" + result.RawResult;
            }
            else
            {
                Status = "Success - Check log for details";
                LastResponse = "Success Response:\n" + result.RawResult;
            }
            Debug.Log(LastResponse);
        }
    }
}
