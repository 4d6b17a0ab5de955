/*
 * Holds the app's text labels in memory and looks up display strings by language code. Two static
 * lists are shared. One is filled from an outside source through SetLocalizationFromConfig or a
 * non-empty SetLocalization call, and GetLocalizedValues reads it. The other is a built-in
 * English/Spanish table that SetLocalization builds when it gets null or an empty list, and
 * GetLocalizedValue reads it. GetLocalizedValue rebuilds the built-in table on every call, so it
 * needs no earlier setup. GetLocalizedValues returns null until the outside list has been
 * supplied. SetLocalization and both lookups catch exceptions, report them through AppLogger and
 * return instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FastPass.Models;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace FastPass.Localizations
{
    /// <summary>
    /// All members are static, so the two label lists are process-wide state shared by every
    /// caller, and a change made through either setter is seen by every later lookup.
    /// </summary>
    public class LocalizationData
    {
        /// <summary>
        /// Externally supplied labels, searched by GetLocalizedValues. It starts as an empty list,
        /// so lookups return null until a setter replaces it. Both setters store the caller's list
        /// reference, not a copy, so later changes the caller makes to that list show up here.
        /// </summary>
        public static List<Localization> localizedData = new List<Localization>();
        /// <summary>
        /// Built-in default labels, read by GetLocalizedValue. Only the empty-input branch of
        /// SetLocalization assigns it, and it stays an empty list until that branch first runs.
        /// </summary>
        public static List<Localization> staticlocalizedData = new List<Localization>();
        /// <summary>
        /// Stores the given list with no check or fallback. An empty list leaves GetLocalizedValues
        /// finding nothing, and null makes its Where call throw, so that method logs and returns
        /// null. Unlike SetLocalization, it never touches the default table.
        /// </summary>
        public static void SetLocalizationFromConfig( List<Localization> localization)
        {
            localizedData = localization;
        }

        /// <summary>
        /// Chooses the target list by input: null or empty builds the default table into
        /// staticlocalizedData, and anything else goes to localizedData, so one call never updates
        /// both lists.
        /// </summary>
        public static void SetLocalization(List<Localization> localization)
        {

            try
            {
                // The null test comes first so that Count is never read on a null list; the ||
                // skips the second operand when the first is true.
                if (localization == null || localization.Count == 0)
                {
                    // Default rows are built in a local list and published only at the end, so a
                    // failure partway through leaves the previous table in place. Each LabelID
                    // gets four rows, one per code: en, es-US, es and es-mex. The 31 IDs give 124
                    // rows. LabelName holds English text, which GetLocalizedValue returns when a
                    // row's LabelValue is empty. If two rows share an ID and a code, the lookup's
                    // FirstOrDefault returns the one added earlier.
                    var defaultLocalizations = new List<Localization>();
                    // GetLocalizedValue matches LabelID after lowering both sides, so the keys
                    // "UserName", "username" and "USERNAME" all find these rows.
                    defaultLocalizations.Add(new Localization() { LabelID = "UserName", LabelLanguageCode = "en", LabelName = "UserName", LabelValue = "Username" });
                    defaultLocalizations.Add(new Localization() { LabelID = "UserName", LabelLanguageCode = "es-US", LabelName = "UserName", LabelValue = "Nombre de usuario" });
                    // For input such as "es-US" or "es-mex", GetLocalizedValue first reduces the
                    // code to "es", so this "es" row is the one it returns for them.
                    defaultLocalizations.Add(new Localization() { LabelID = "UserName", LabelLanguageCode = "es", LabelName = "UserName", LabelValue = "Nombre de usuario" });
                    defaultLocalizations.Add(new Localization() { LabelID = "UserName", LabelLanguageCode = "es-mex", LabelName = "UserName", LabelValue = "Nombre de usuario" });
                    defaultLocalizations.Add(new Localization() { LabelID = "Password", LabelLanguageCode = "en", LabelName = "Password", LabelValue = "Password" });
                    defaultLocalizations.Add(new Localization() { LabelID = "Password", LabelLanguageCode = "es-US", LabelName = "Password", LabelValue = "Contraseñ" });
                    defaultLocalizations.Add(new Localization() { LabelID = "Password", LabelLanguageCode = "es", LabelName = "Password", LabelValue = "Contraseñ" });
                    defaultLocalizations.Add(new Localization() { LabelID = "Password", LabelLanguageCode = "es-mex", LabelName = "Password", LabelValue = "Contraseñ" });
                    defaultLocalizations.Add(new Localization() { LabelID = "ForgotPassword", LabelLanguageCode = "en", LabelName = "Forgot Password?", LabelValue = "Forgot Password?" });
                    defaultLocalizations.Add(new Localization() { LabelID = "ForgotPassword", LabelLanguageCode = "es-US", LabelName = "Forgot Password?", LabelValue = "¿lvidóu contraseñ?" });
                    defaultLocalizations.Add(new Localization() { LabelID = "ForgotPassword", LabelLanguageCode = "es", LabelName = "Forgot Password?", LabelValue = "¿lvidóu contraseñ?" });
                    defaultLocalizations.Add(new Localization() { LabelID = "ForgotPassword", LabelLanguageCode = "es-mex", LabelName = "Forgot Password?", LabelValue = "olvidar la contraseñ" });
                    // LogoTitle keeps the same text in every language, so all four rows return
                    // identical strings.
                    defaultLocalizations.Add(new Localization() { LabelID = "LogoTitle", LabelLanguageCode = "en", LabelName = "LifeCycle Manager", LabelValue = "LifeCycle Manager" });
                    defaultLocalizations.Add(new Localization() { LabelID = "LogoTitle", LabelLanguageCode = "es-US", LabelName = "LifeCycle Manager", LabelValue = "LifeCycle Manager" });
                    defaultLocalizations.Add(new Localization() { LabelID = "LogoTitle", LabelLanguageCode = "es", LabelName = "LifeCycle Manager", LabelValue = "LifeCycle Manager" });
                    defaultLocalizations.Add(new Localization() { LabelID = "LogoTitle", LabelLanguageCode = "es-mex", LabelName = "LifeCycle Manager", LabelValue = "LifeCycle Manager" });

                    defaultLocalizations.Add(new Localization() { LabelID = "Login", LabelLanguageCode = "en", LabelName = "Login", LabelValue = "Login" });
                    defaultLocalizations.Add(new Localization() { LabelID = "Login", LabelLanguageCode = "es-US", LabelName = "Login", LabelValue = "Iniciar sesió" });
                    defaultLocalizations.Add(new Localization() { LabelID = "Login", LabelLanguageCode = "es", LabelName = "Login", LabelValue = "Iniciar sesió" });
                    defaultLocalizations.Add(new Localization() { LabelID = "Login", LabelLanguageCode = "es-mex", LabelName = "Login", LabelValue = "Iniciar sesió" });

                    defaultLocalizations.Add(new Localization() { LabelID = "IncorrectUsernamePassword", LabelLanguageCode = "en", LabelName = "Incorrect username or password", LabelValue = "Incorrect username or password" });
                    defaultLocalizations.Add(new Localization() { LabelID = "IncorrectUsernamePassword", LabelLanguageCode = "es-US", LabelName = "Incorrect username or password", LabelValue = "Nombre de usuario o contraseña incorrecta" });
                    defaultLocalizations.Add(new Localization() { LabelID = "IncorrectUsernamePassword", LabelLanguageCode = "es", LabelName = "Incorrect username or password", LabelValue = "Nombre de usuario o contraseña incorrecta" });
                    defaultLocalizations.Add(new Localization() { LabelID = "IncorrectUsernamePassword", LabelLanguageCode = "es-mex", LabelName = "Incorrect username or password", LabelValue = "Nombre de usuario o contraseña incorrecta" });

                    defaultLocalizations.Add(new Localization() { LabelID = "NoNetwork", LabelLanguageCode = "en", LabelName = "Please check your network connection", LabelValue = "Please check your network connection" });
                    defaultLocalizations.Add(new Localization() { LabelID = "NoNetwork", LabelLanguageCode = "es-US", LabelName = "Please check your network connection", LabelValue = "Por favor, compruebe su conexión de red." });
                    defaultLocalizations.Add(new Localization() { LabelID = "NoNetwork", LabelLanguageCode = "es", LabelName = "Please check your network connection", LabelValue = "Por favor, compruebe su conexión de red." });
                    defaultLocalizations.Add(new Localization() { LabelID = "NoNetwork", LabelLanguageCode = "es-mex", LabelName = "Please check your network connection", LabelValue = "Por favor, compruebe su conexión de red." });

                    // LabelValue here is a longer sentence than LabelName; GetLocalizedValue
                    // returns the value and falls back to the name only when the value is an empty
                    // string.
                    defaultLocalizations.Add(new Localization() { LabelID = "PleaseTryAgain", LabelLanguageCode = "en", LabelName = "Please try again later", LabelValue = "We are unable to get the data. Sorry! for the inconvenience caused, please try again later." });
                    defaultLocalizations.Add(new Localization() { LabelID = "PleaseTryAgain", LabelLanguageCode = "es-US", LabelName = "Please try again later", LabelValue = "No podemos obtener los datos. ¡Lo siento! por las molestias causadas, inténtalo de nuevo más tarde." });
                    defaultLocalizations.Add(new Localization() { LabelID = "PleaseTryAgain", LabelLanguageCode = "es", LabelName = "Please try again later", LabelValue = "No podemos obtener los datos. ¡Lo siento! por las molestias causadas, inténtalo de nuevo más tarde." });
                    defaultLocalizations.Add(new Localization() { LabelID = "PleaseTryAgain", LabelLanguageCode = "es-mex", LabelName = "Please try again later", LabelValue = "No podemos obtener los datos. ¡Lo siento! por las molestias causadas, inténtalo de nuevo más tarde." });


                    defaultLocalizations.Add(new Localization() { LabelID = "EnterUsernamePassword", LabelLanguageCode = "en", LabelName = "Blank username or password", LabelValue = "Blank username or password" });
                    defaultLocalizations.Add(new Localization() { LabelID = "EnterUsernamePassword", LabelLanguageCode = "es-US", LabelName = "Enter username and password", LabelValue = "Nombre de usuario o contraseñ en blanco" });
                    defaultLocalizations.Add(new Localization() { LabelID = "EnterUsernamePassword", LabelLanguageCode = "es", LabelName = "Enter username and password", LabelValue = "Nombre de usuario o contraseñ en blanco" });
                    defaultLocalizations.Add(new Localization() { LabelID = "EnterUsernamePassword", LabelLanguageCode = "es-mex", LabelName = "Enter username and password", LabelValue = "Nombre de usuario o contraseñ en blanco" });

                    // The ID contains a hyphen and digits, and lookups compare the whole lowered
                    // string, so a caller's key must include "4-6" exactly.
                    defaultLocalizations.Add(new Localization() { LabelID = "YourPin4-6charlong", LabelLanguageCode = "en", LabelName = "Your Pin must be 4-6 characters long", LabelValue = "Your Pin must be 4-6 characters long" });
                    defaultLocalizations.Add(new Localization() { LabelID = "YourPin4-6charlong", LabelLanguageCode = "es-US", LabelName = "Your Pin must be 4-6 characters long", LabelValue = "Su Pin debe tener entre 4-6 caracteres de largo" });
                    defaultLocalizations.Add(new Localization() { LabelID = "YourPin4-6charlong", LabelLanguageCode = "es", LabelName = "Your Pin must be 4-6 characters long", LabelValue = "Su Pin debe tener entre 4-6 caracteres de largo" });
                    defaultLocalizations.Add(new Localization() { LabelID = "YourPin4-6charlong", LabelLanguageCode = "es-mex", LabelName = "Your Pin must be 4-6 characters long", LabelValue = "Su Pin debe tener entre 4-6 caracteres de largo" });

                    defaultLocalizations.Add(new Localization() { LabelID = "CreatePin", LabelLanguageCode = "en", LabelName = "Create Pin", LabelValue = "Create Pin" });
                    defaultLocalizations.Add(new Localization() { LabelID = "CreatePin", LabelLanguageCode = "es-US", LabelName = "Create PIN", LabelValue = "Crear PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "CreatePin", LabelLanguageCode = "es", LabelName = "Create PIN", LabelValue = "Crear PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "CreatePin", LabelLanguageCode = "es-mex", LabelName = "Create Pin", LabelValue = "Crear PIN" });

                    defaultLocalizations.Add(new Localization() { LabelID = "Re-enterYourPin", LabelLanguageCode = "en", LabelName = "Re-enter Your Pin", LabelValue = "Re-enter Your Pin" });
                    defaultLocalizations.Add(new Localization() { LabelID = "Re-enterYourPin", LabelLanguageCode = "es-US", LabelName = "Re-enter Your Pin", LabelValue = "Vuelva a introducir su pin" });
                    defaultLocalizations.Add(new Localization() { LabelID = "Re-enterYourPin", LabelLanguageCode = "es", LabelName = "Re-enter Your Pin", LabelValue = "Vuelva a introducir su pin" });
                    defaultLocalizations.Add(new Localization() { LabelID = "Re-enterYourPin", LabelLanguageCode = "es-mex", LabelName = "Re-enter Your Pin", LabelValue = "Vuelva a introducir su pin" });

                    defaultLocalizations.Add(new Localization() { LabelID = "PINshouldmatch", LabelLanguageCode = "en", LabelName = "PIN Should match.Please re-enter the PIN", LabelValue = "PIN Should match.Please re-enter the PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PINshouldmatch", LabelLanguageCode = "es-US", LabelName = "PIN Should match.Please re-enter the PIN", LabelValue = "PIN debe coincidir, por favor, vuelva a ingresar el PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PINshouldmatch", LabelLanguageCode = "es", LabelName = "PIN Should match.Please re-enter the PIN", LabelValue = "PIN debe coincidir, por favor, vuelva a ingresar el PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PINshouldmatch", LabelLanguageCode = "es-mex", LabelName = "PIN Should match.Please re-enter the PIN", LabelValue = "PIN debe coincidir, por favor, vuelva a ingresar el PIN" });

                    defaultLocalizations.Add(new Localization() { LabelID = "ConfirmPIN", LabelLanguageCode = "en", LabelName = "Confirm PIN", LabelValue = "Confirm PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "ConfirmPIN", LabelLanguageCode = "es-US", LabelName = "Confirm PIN", LabelValue = "Confirme la validez del PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "ConfirmPIN", LabelLanguageCode = "es", LabelName = "Confirm PIN", LabelValue = "Confirme la validez del PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "ConfirmPIN", LabelLanguageCode = "es-mex", LabelName = "Confirm PIN", LabelValue = "Confirme la validez del PIN" });


                    // This ID is all lowercase while most IDs here start with a capital; because
                    // GetLocalizedValue lowers both sides, the key "Success" still matches.
                    defaultLocalizations.Add(new Localization() { LabelID = "success", LabelLanguageCode = "en", LabelName = "Success", LabelValue = "Success" });
                    defaultLocalizations.Add(new Localization() { LabelID = "success", LabelLanguageCode = "es-US", LabelName = "Success", LabelValue = "éito" });
                    defaultLocalizations.Add(new Localization() { LabelID = "success", LabelLanguageCode = "es", LabelName = "Success", LabelValue = "éito" });
                    defaultLocalizations.Add(new Localization() { LabelID = "success", LabelLanguageCode = "es-mex", LabelName = "Success", LabelValue = "éito" });
                    defaultLocalizations.Add(new Localization() { LabelID = "YouhavesuccessfullysetyourPIN", LabelLanguageCode = "en", LabelName = "You have successfully set your PIN", LabelValue = "You have successfully set your PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "YouhavesuccessfullysetyourPIN", LabelLanguageCode = "es-US", LabelName = "You have successfully set your PIN", LabelValue = "Ha configurado correctamente su PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "YouhavesuccessfullysetyourPIN", LabelLanguageCode = "es", LabelName = "You have successfully set your PIN", LabelValue = "Has configurado correctamente tu PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "YouhavesuccessfullysetyourPIN", LabelLanguageCode = "es-mex", LabelName = "You have successfully set your PIN", LabelValue = "Ha configurado correctamente su PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "GotoDashboard", LabelLanguageCode = "en", LabelName = "Go to Dashboard", LabelValue = "Go to Dashboard" });
                    defaultLocalizations.Add(new Localization() { LabelID = "GotoDashboard", LabelLanguageCode = "es-US", LabelName = "Go to Dashboard", LabelValue = "Ir al panel de control" });
                    defaultLocalizations.Add(new Localization() { LabelID = "GotoDashboard", LabelLanguageCode = "es", LabelName = "Go to Dashboard", LabelValue = "Ir al panel de control" });
                    defaultLocalizations.Add(new Localization() { LabelID = "GotoDashboard", LabelLanguageCode = "es-mex", LabelName = "Go to Dashboard", LabelValue = "Ir al panel de control" });

                    // The Spanish values end with a trailing space, and GetLocalizedValue returns
                    // them unchanged.
                    defaultLocalizations.Add(new Localization() { LabelID = "GoToQuickQuote", LabelLanguageCode = "en", LabelName = "Go to Quick Quote", LabelValue = "Go to Quick Quote" });
                    defaultLocalizations.Add(new Localization() { LabelID = "GoToQuickQuote", LabelLanguageCode = "es-US", LabelName = "Go to Quick Quote", LabelValue = "Ir a cotización rápida " });
                    defaultLocalizations.Add(new Localization() { LabelID = "GoToQuickQuote", LabelLanguageCode = "es", LabelName = "Go to Quick Quote", LabelValue = "Ir a cotización rápida " });
                    defaultLocalizations.Add(new Localization() { LabelID = "GoToQuickQuote", LabelLanguageCode = "es-mex", LabelName = "Go to Quick Quote", LabelValue = "Ir a cotización rápida " });

                    defaultLocalizations.Add(new Localization() { LabelID = "EnterYourPin", LabelLanguageCode = "en", LabelName = "Enter Your PIN", LabelValue = "Enter Your PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "EnterYourPin", LabelLanguageCode = "es-US", LabelName = "Enter Your PIN", LabelValue = "introduce tu PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "EnterYourPin", LabelLanguageCode = "es", LabelName = "Enter Your PIN", LabelValue = "introduce tu PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "EnterYourPin", LabelLanguageCode = "es-mex", LabelName = "Enter Your PIN", LabelValue = "introduce tu PIN" });

                    defaultLocalizations.Add(new Localization() { LabelID = "CreateYourPin", LabelLanguageCode = "en", LabelName = "Create Your PIN", LabelValue = "Create Your PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "CreateYourPin", LabelLanguageCode = "es-US", LabelName = "Create Your PIN", LabelValue = "Cree su PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "CreateYourPin", LabelLanguageCode = "es", LabelName = "Create Your PIN", LabelValue = "Cree su PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "CreateYourPin", LabelLanguageCode = "es-mex", LabelName = "Create Your PIN", LabelValue = "Cree su PIN" });

                    // LabelName "Go to Settings" differs from the en LabelValue "Return to
                    // Settings"; GetLocalizedValue returns the value, so callers get "Return to
                    // Settings".
                    defaultLocalizations.Add(new Localization() { LabelID = "ReturntoSettings", LabelLanguageCode = "en", LabelName = "Go to Settings", LabelValue = "Return to Settings" });
                    defaultLocalizations.Add(new Localization() { LabelID = "ReturntoSettings", LabelLanguageCode = "es-US", LabelName = "Go to Settings", LabelValue = "Vaya a configuracion" });
                    defaultLocalizations.Add(new Localization() { LabelID = "ReturntoSettings", LabelLanguageCode = "es", LabelName = "Go to Settings", LabelValue = "Vaya a configuracion" });
                    defaultLocalizations.Add(new Localization() { LabelID = "ReturntoSettings", LabelLanguageCode = "es-mex", LabelName = "Go to Settings", LabelValue = "Vaya a configuracion" });

                    // The values end with a single ellipsis character, not three dots, so code
                    // that compares returned text must use the same character.
                    defaultLocalizations.Add(new Localization() { LabelID = "PleaseWait", LabelLanguageCode = "en", LabelName = "Please Wait", LabelValue = "Please wait…" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PleaseWait", LabelLanguageCode = "es-US", LabelName = "Please Wait", LabelValue = "Por favor espera…" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PleaseWait", LabelLanguageCode = "es", LabelName = "Please Wait", LabelValue = "Por favor espera…" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PleaseWait", LabelLanguageCode = "es-mex", LabelName = "Please Wait", LabelValue = "Por favor espera…" });

                    // LoginFailed keeps the English text in all four rows, so every language code
                    // gets "Login Failed".
                    defaultLocalizations.Add(new Localization() { LabelID = "LoginFailed", LabelLanguageCode = "en", LabelName = "Login Failed", LabelValue = "Login Failed" });
                    defaultLocalizations.Add(new Localization() { LabelID = "LoginFailed", LabelLanguageCode = "es-US", LabelName = "Login Failed", LabelValue = "Login Failed" });
                    defaultLocalizations.Add(new Localization() { LabelID = "LoginFailed", LabelLanguageCode = "es", LabelName = "Login Failed", LabelValue = "Login Failed" });
                    defaultLocalizations.Add(new Localization() { LabelID = "LoginFailed", LabelLanguageCode = "es-mex", LabelName = "Login Failed", LabelValue = "Login Failed" });

                    defaultLocalizations.Add(new Localization() { LabelID = "PleaseEnterUserName", LabelLanguageCode = "en", LabelName = "Please Enter User Name", LabelValue = "Please Enter Username" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PleaseEnterUserName", LabelLanguageCode = "es-US", LabelName = "Please Enter User Name", LabelValue = "Por favor, introduzca el nombre de usuario" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PleaseEnterUserName", LabelLanguageCode = "es", LabelName = "Please Enter User Name", LabelValue = "Por favor, introduzca el nombre de usuario" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PleaseEnterUserName", LabelLanguageCode = "es-mex", LabelName = "Please Enter User Name", LabelValue = "Por favor, introduzca el nombre de usuario" });

                    defaultLocalizations.Add(new Localization() { LabelID = "PleaseEnterPassword", LabelLanguageCode = "en", LabelName = "Please Enter Password", LabelValue = "Please Enter Password" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PleaseEnterPassword", LabelLanguageCode = "es-US", LabelName = "Please Enter Password", LabelValue = "Por favor, ingrese contraseña" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PleaseEnterPassword", LabelLanguageCode = "es", LabelName = "Please Enter Password", LabelValue = "Por favor, ingrese contraseña" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PleaseEnterPassword", LabelLanguageCode = "es-mex", LabelName = "Please Enter Password", LabelValue = "Por favor, ingrese contraseña" });

                    defaultLocalizations.Add(new Localization() { LabelID = "PINCheck", LabelLanguageCode = "en", LabelName = "PIN Check", LabelValue = "PIN Check" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PINCheck", LabelLanguageCode = "es-US", LabelName = "PIN Check", LabelValue = "verificación de PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PINCheck", LabelLanguageCode = "es", LabelName = "PIN Check", LabelValue = "verificación de PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PINCheck", LabelLanguageCode = "es-mex", LabelName = "PIN Check", LabelValue = "verificación de PIN" });

                    defaultLocalizations.Add(new Localization() { LabelID = "PINLoginAttemptsExceeded", LabelLanguageCode = "en", LabelName = "PIN Login Attempts Exceeded", LabelValue = "You have exceeded the number of allowed login by PIN attempts. Please Login again." });
                    defaultLocalizations.Add(new Localization() { LabelID = "PINLoginAttemptsExceeded", LabelLanguageCode = "es-US", LabelName = "PIN Login Attempts Exceeded", LabelValue = "Se han superado los intentos de inicio de sesión de PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PINLoginAttemptsExceeded", LabelLanguageCode = "es", LabelName = "PIN Login Attempts Exceeded", LabelValue = "Se han superado los intentos de inicio de sesión de PIN" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PINLoginAttemptsExceeded", LabelLanguageCode = "es-mex", LabelName = "PIN Login Attempts Exceeded", LabelValue = "Se han superado los intentos de inicio de sesión de PIN" });

                    // A key of "OK" lowers to "ok" and matches these rows as well.
                    defaultLocalizations.Add(new Localization() { LabelID = "Ok", LabelLanguageCode = "en", LabelName = "Ok", LabelValue = "Ok" });
                    defaultLocalizations.Add(new Localization() { LabelID = "Ok", LabelLanguageCode = "es-US", LabelName = "Ok", LabelValue = "De acuerdo" });
                    defaultLocalizations.Add(new Localization() { LabelID = "Ok", LabelLanguageCode = "es", LabelName = "Ok", LabelValue = "De acuerdo" });
                    defaultLocalizations.Add(new Localization() { LabelID = "Ok", LabelLanguageCode = "es-mex", LabelName = "Ok", LabelValue = "De acuerdo" });

                    defaultLocalizations.Add(new Localization() { LabelID = "Alert", LabelLanguageCode = "en", LabelName = "Alert", LabelValue = "Alert" });
                    defaultLocalizations.Add(new Localization() { LabelID = "Alert", LabelLanguageCode = "es-US", LabelName = "Alert", LabelValue = "Alerta" });
                    defaultLocalizations.Add(new Localization() { LabelID = "Alert", LabelLanguageCode = "es", LabelName = "Alert", LabelValue = "Alerta" });
                    defaultLocalizations.Add(new Localization() { LabelID = "Alert", LabelLanguageCode = "es-mex", LabelName = "Alert", LabelValue = "Alerta" });

                    defaultLocalizations.Add(new Localization() { LabelID = "PinBlank", LabelLanguageCode = "en", LabelName = "PIN should not be left Blank", LabelValue = "PIN should not be left Blank" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PinBlank", LabelLanguageCode = "es-US", LabelName = "PIN should not be left Blank", LabelValue = "El PIN no debe dejarse en blanco" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PinBlank", LabelLanguageCode = "es", LabelName = "PIN should not be left Blank", LabelValue = "El PIN no debe dejarse en blanco" });
                    defaultLocalizations.Add(new Localization() { LabelID = "PinBlank", LabelLanguageCode = "es-mex", LabelName = "PIN should not be left Blank", LabelValue = "El PIN no debe dejarse en blanco" });
                    defaultLocalizations.Add(new Localization() { LabelID = "EnterCorrectPin", LabelLanguageCode = "en", LabelName = "Enter Correct Pin", LabelValue = "Enter Correct Pin" });
                    defaultLocalizations.Add(new Localization() { LabelID = "EnterCorrectPin", LabelLanguageCode = "es-US", LabelName = "Enter Correct Pin", LabelValue = "Ingrese el pin correcto" });
                    defaultLocalizations.Add(new Localization() { LabelID = "EnterCorrectPin", LabelLanguageCode = "es", LabelName = "Enter Correct Pin", LabelValue = "Ingrese el pin correcto" });
                    defaultLocalizations.Add(new Localization() { LabelID = "EnterCorrectPin", LabelLanguageCode = "es-mex", LabelName = "Enter Correct Pin", LabelValue = "Ingrese el pin correcto" });
                    // Replaces the whole default table with the new list reference.
                    // GetLocalizedValue drives this branch on every lookup, so each lookup swaps
                    // in a freshly built 124-row list.
                    staticlocalizedData = defaultLocalizations;
                }
                else
                {
                    // A non-empty list goes only to localizedData. staticlocalizedData keeps
                    // whatever default table was last built, so supplied labels never reach
                    // GetLocalizedValue.
                    localizedData = localization;
                }
            }
            catch (Exception ex)
            {
                // Logs and returns without rethrowing; neither list changes unless its assignment
                // had already run.
                AppLogger.TrackErrorWithException(ex);
            }
        }

        /// <summary>
        /// Looks up a label by ID in the built-in table after normalizing the language code. It
        /// returns LabelValue, or LabelName when LabelValue is empty. A code or ID that matches no
        /// row gives null, but an exception, such as a null languageCode failing at Contains, gives
        /// an empty string, so callers see two different kinds of miss. Text supplied through the
        /// setters is never consulted here.
        /// </summary>
        public static string GetLocalizedValue(string languageCode, string key)
        {
            try
            {
                // Passing an empty list forces SetLocalization into its default branch, so the
                // table exists even if nothing else ever loaded it. The cost is that all 124 rows
                // are rebuilt on every lookup; localizedData is left untouched.
                SetLocalization(new List<Localization>());// this is to initialize default strings . In case localization api fails
                // string.Contains is case-sensitive here, while the later comparisons lower both
                // sides. Traces: "es-MX" contains "es-" and becomes "es"; "en-GB" becomes "en";
                // "fr-FR" contains neither "en" nor "es" and becomes "en". "ES-MX" also becomes
                // "en", because its uppercase letters pass none of the tests. A code such as "ens"
                // contains "en" but fits no branch, so it stays unchanged, matches no row and
                // gives null.
                if (languageCode.Contains("es-") || languageCode == "es")
                { languageCode = "es"; }
                else if (languageCode.Contains("en-") || languageCode == "en")
                { languageCode = "en"; }
                else if (!languageCode.Contains("en") && !languageCode.Contains("es"))
                { languageCode = "en"; }
                // Runs the same filter as the return below and treats an exact empty-string
                // LabelValue as missing text, returning LabelName instead. When no row matches,
                // FirstOrDefault gives null, which does not equal string.Empty, so control falls
                // through and the final query also returns null. The filter therefore runs two or
                // three times per call, each pass scanning from the start of the list until the
                // first match.
                if (staticlocalizedData.Where(obj => obj.LabelLanguageCode.ToLower() == languageCode.ToLower() && obj.LabelID.ToLower() == key.ToLower())
                    .Select(obj => obj.LabelValue).FirstOrDefault() == string.Empty)

                {
                    return staticlocalizedData.Where(obj => obj.LabelLanguageCode.ToLower() == languageCode.ToLower() && obj.LabelID.ToLower() == key.ToLower())
                                .Select(obj => obj.LabelName).FirstOrDefault();
                }
                // Returns the first matching row's LabelValue. A value made only of spaces is
                // returned as it is, because only an exact empty string triggers the fallback
                // above.
                return staticlocalizedData.Where(obj => obj.LabelLanguageCode.ToLower() == languageCode.ToLower() && obj.LabelID.ToLower() == key.ToLower())
                    .Select(obj => obj.LabelValue).FirstOrDefault();
            }
            catch (Exception ex)
            {
                // A null languageCode throws at the first Contains call and lands here, and the
                // caller then receives an empty string rather than the null a plain miss produces.
                AppLogger.TrackErrorWithException(ex);
                return "";
            }
        }

        /// <summary>
        /// Searches the supplied labels by LabelName, not LabelID. It compares language code and
        /// name after lowering both, but without the normalization GetLocalizedValue applies, so
        /// "es-MX" matches only rows stored as "es-mx" in some casing and never "es". It returns
        /// the first match's LabelValue, even an empty one, and null when nothing matches or any
        /// exception occurs.
        /// </summary>
        public static string GetLocalizedValues(string languageCode, string key)
        {
            try
            {
                // The query is deferred: it is evaluated once when counted below and again by
                // Select, so each call scans the list twice. A row with a null LabelLanguageCode,
                // or a null LabelName on a row whose code matched, throws during the scan and ends
                // in the catch.
                var results = localizedData.Where(obj => obj.LabelLanguageCode.ToLower().Equals(languageCode.ToLower()) && obj.LabelName.ToLower().Equals(key.ToLower()));
                if (results != null)
                {
                    // ToList materializes every match just to count them; Select then takes the
                    // first LabelValue, which is the earliest matching row in list order when
                    // duplicates exist.
                    if (results.ToList().Count != 0)
                    { return results.Select(obj => obj.LabelValue).FirstOrDefault(); }
                    else
                    { return null; }
                }
                else
                { return null; }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null localizedData stored by
                // SetLocalizationFromConfig(null), is logged and reported as null. That is the
                // same value a plain miss returns, so callers cannot tell the two apart.
                AppLogger.TrackErrorWithException(ex);
                return null;
            }
        }
    }
}
