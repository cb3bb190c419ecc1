/*
 * Holds the bed list for binding. The constructor fills bedList straight away from
 * SDictionRepository.LoadBedList with "dic_nursingbedinfo". PropertyChanged is raised only when
 * BedList is assigned, so a bound view refreshes when the list is replaced, but not for the
 * constructor load, for changes inside the list or for Sbed.
 */
using ICU.Models;
using System.Collections.Generic;
using System.ComponentModel;

namespace ICU.QAS.Common
{
    public class LoadBed : INotifyPropertyChanged
    {
        SDictionRepository sd = new SDictionRepository();
        public List<SDiction> bedList;
        SDiction sbed;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 通知绑定更新
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(string propertyName)
        {

            // The handler is copied to a local first, so a subscriber that leaves between the null
            // check and the call cannot make the invocation hit null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        public List<SDiction> BedList
        {
            get { return bedList; }
            set
            {
                bedList = value;
                OnPropertyChanged("BedList");
            }
        }
        public SDiction Sbed
        {
            get { return sbed; }
            set { sbed = value; }
        }
        public LoadBed()
        {
            bedList = sd.LoadBedList("dic_nursingbedinfo");
        }

    }

}
