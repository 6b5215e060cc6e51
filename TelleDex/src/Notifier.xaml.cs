using WPFTaskbarNotifier;
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Documents;
using EvreNia.Processes;

namespace TelleDex
{
   /// <summary>
   /// Interaction logic for Notifier.xaml
   /// </summary>
   public partial class Notifier : TaskbarNotifier
   {
       private ObservableCollection<NotifyObject> notifyContent;

        public Notifier()
        {
             InitializeComponent();
        }

        public ObservableCollection<NotifyObject> NotifyContent
        {
            get {
                // Created on first read, so the binding and callers never see a null collection.
                if (notifyContent == null)
                {
                    NotifyContent = new ObservableCollection<NotifyObject>();
                }
                return notifyContent; }
            set { notifyContent = value; }
        }



        private void Item_Click(object sender, EventArgs e)
        {
            var hy =  sender as Hyperlink;
            if(hy == null)
            {return;}
            // Tag carries the whole item through {Binding}; any other tag is ignored.
            var item = hy.Tag as NotifyObject;
            if (item != null)
            {
                // Starts the item's Title, such as the URL set in MainWindow.Notify.
                ProcessHandler.StartProess(item.Title);
            }
        }



        private void HideButton_Click(object sender, EventArgs e)
        {
            this.ForceHidden();
        }
   }
}
