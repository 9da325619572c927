/*
 * Confirmation dialog for removing a client's actual modifications. Show stores the client in a
 * field and opens the uninstall view with that client as its DataContext. OK runs Actual.Uninstall
 * on the stored client, then hides and clears the field, while Cancel only hides and clears, so OK
 * must follow a Show. A null client opens nothing, and an exception while showing is logged.
 */
using System;
using System.Windows.Input;
using Dravaza;
using Dravaza.Application.Handler;
using SelreVik.ModStation.Engine.Model;

namespace SelreVik.ModStation.DarkFlat.Modifications.Handler
{
    public class Uninstall : MessageBoxHandler
    {
        private Engine.Model.Client Client;

        private void OnOk(object sender, ExecutedRoutedEventArgs e)
        {
            // Uninstall runs before Hide and Clear, because Clear drops the client it needs.
            Engine.Factory.Model.Modifications.Actual.Uninstall(Client);
            Hide();
            Clear();
        }

        private void OnCancel(object sender, ExecutedRoutedEventArgs e)
        {
            Hide();
            Clear();
        }

        public void Show(Engine.Model.Client client)
        {
            try
            {
                if (client != null)
                {
                    Client = client;
                    Show(new DarkFlat.Modifications.Uninstall.View {DataContext = client}, OnOk, OnCancel);
                }
            }
            catch (System.Exception e)
            {
                Logger.Log(new ApplicationException("ModificationsUninstall failed", e));
            }
        }

        private void Clear()
        {
            Client = null;
        }
    }
}
