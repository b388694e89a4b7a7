/*
 * Ways a task bar item opens, plus a parameterless action delegate.
 */
using System;

namespace EvmeVan.Db.Frontend.UI.TaskBar
{
    public enum OpenItemAs
    {
        Form,
        Dialog,
        Action
    }

    public delegate void DoTaskBarAction ();
}
