/*
 * Checks Android form inputs and toggles their error labels. An empty, visible EditText or a
 * visible Spinner left at position 0 shows its paired TextView; otherwise the label is hidden.
 * validate walks parallel arrays of inputs and labels and passes each pair to validateUserInput,
 * which records failures in the shared isAnyFieldsEmpty flag and returns it. GetFinalAddress joins
 * non-blank address parts with commas, and ClearText resets inputs and hides their labels.
 * Exceptions in every method are logged through AppLoggerDroid rather than rethrown.
 */
using System;
using Android.Views;
using Android.Widget;
using ALRITRO.Droid.Utility;

namespace FastPass.Droid.androidutils
{
    public class ValidationAll
    {  
        private string FinalAddress = "";
        /// <summary>
        /// Shared result flag, where true means every checked field passed. validateUserInput only
        /// ever sets it to false, so only the reset at the start of validate brings it back to
        /// true.
        /// </summary>
        private bool isAnyFieldsEmpty = true;

        //this gives all fields of text type as well as spinner type. Pass null if one is not needed.
        public bool validate(EditText[] fields, TextView[] tvxt, Spinner[] spins= null, TextView[] spinerrorTxt=null)
        {
            try
            {
                //Checking all EditText Fields
                isAnyFieldsEmpty = true;
                // tvxt is read in step with fields, so fields[i] pairs with label tvxt[i] and tvxt
                // must be at least as long as fields.
                if (fields != null)
                {
                    for (var i = 0; i < fields.Length; i++)
                    {
                        var currentField = fields[i];
                        var currentText = tvxt[i];
                        // The returned value is the shared flag, which stays false once any
                        // earlier field failed, so the loop ends false if any field failed, not
                        // just the last one.
                        isAnyFieldsEmpty = validateUserInput(currentField, currentText);

                    }

                }

                //Checking all Spinner Fields
                if (spins != null && spinerrorTxt != null)
                {
                    for (var i = 0; i < spins.Length; i++)
                    {
                        var currentField = spins[i];
                        var currentText = spinerrorTxt[i];
                        // Spinners go through the same check with the text arguments null, so only
                        // the spinner branch runs.
                        isAnyFieldsEmpty = validateUserInput(null, null, currentField, currentText);

                    }

                }

            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, e);
            }



            return isAnyFieldsEmpty;
        }

        /// <summary>
        /// This method does not reset the flag, so when called directly it returns false if any
        /// earlier check on this instance failed.
        /// </summary>
        public bool validateUserInput(EditText etText, TextView tvText, Spinner spins = null, TextView spinerrorTxt = null)
        {
            try
            {
                if ((etText != null))
                {

                    if ((etText.Text.ToString().Length <= 0 || string.IsNullOrEmpty(etText.Text.ToString())))
                    {
                        // An empty field that is not shown is skipped: its label keeps its current
                        // visibility and the flag is left alone.
                        if (etText.IsShown)
                        {
                            tvText.Visibility = ViewStates.Visible;
                            isAnyFieldsEmpty = false;
                        }
                    }
                    else
                    {
                        // A non-empty field hides its label whether or not the field is shown.
                        tvText.Visibility = ViewStates.Gone;
                    }

                }
                if ((spins != null && spinerrorTxt != null))
                {

                    if (spins.IsShown)
                    {
                        // Position 0 counts as no choice made, so the first spinner item is
                        // treated as a placeholder.
                        if (spins.SelectedItemPosition == 0)
                        {
                            spinerrorTxt.Visibility = ViewStates.Visible;
                            isAnyFieldsEmpty = false;
                        }
                        else
                        {
                            spinerrorTxt.Visibility = ViewStates.Gone;
                        }
                    }

                }
            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, e);
            }

            return isAnyFieldsEmpty;
        }

        public string GetFinalAddress(string[] fieldsText)
        {
            FinalAddress = String.Empty;
            try
            {
                // Example: ["12 Main St", " ", " Springfield "] yields "12 Main St, Springfield".
                // Blank parts are dropped, and the separator is added only once a part has already
                // been kept.
                for (var i = 0; i < fieldsText.Length; i++)
                {
                    var currentFieldText = fieldsText[i];
                    if (!string.IsNullOrEmpty(currentFieldText.Trim()))
                    {
                        if (!string.IsNullOrEmpty(FinalAddress.Trim()))
                        {
                            FinalAddress += ", " + currentFieldText.Trim(); //formatting
                        }
                        else
                        {
                            FinalAddress += currentFieldText.Trim();
                        }
                    }
                }

                if (string.IsNullOrEmpty(FinalAddress))
                {
                    FinalAddress = FinalAddress.Substring(0, FinalAddress.Length - 2);
                }

            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, e);
            }

            return FinalAddress;

        }

        /// <summary>
        /// Unlike validate, this takes a single spinner rather than an array. Setting the selection
        /// back to 0 restores the state that validateUserInput treats as unselected.
        /// </summary>
        public void ClearText(EditText[] fields, TextView[] tvxt, Spinner spins = null, TextView spinerrorTxt = null)
        {
            try
            {
                //Checking all EditText Fields
                if (fields != null)
                {
                    for (var i = 0; i < fields.Length; i++)
                    {
                        var currentField = fields[i];
                        var currentText = tvxt[i];
                        currentField.Text = "";
                        currentText.Visibility = ViewStates.Gone;

                    }
                }

                //Checking all Spinner Fields
                if (spins != null && spinerrorTxt != null)
                {
                    spins.SetSelection(0);
                    spinerrorTxt.Visibility = ViewStates.Gone;
                }

            }
            catch (Exception e)
            {
                AppLoggerDroid.TrackErrorWithException(Android.App.Application.Context, e);
            }
        }
    }
}
