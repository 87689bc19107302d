/*
 * Declares two delegate types: an internal, parameterless RedrawDelegate and a public
 * OpenFileDelegate whose single filename argument is typed as object.
 */
using System.Windows.Forms;

using System.Runtime.Remoting;


using Shopping.Central.Core;

using Shopping.Structures;
using Shopping.Controls;
using Shopping.Settings;

using Shopping.Configuration;
using System.Security.Cryptography;
using System.Security.Permissions;
using ComponentFactory.Krypton.Toolkit;

using System.Net.Mail;

namespace ShoppingApp {
    internal delegate void RedrawDelegate();
    public delegate void OpenFileDelegate(object filename);
}
