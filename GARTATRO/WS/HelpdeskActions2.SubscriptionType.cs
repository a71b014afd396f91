namespace GARTATRO.WS {
    public partial class HelpdeskActions2 {
        /// <summary>
        /// The [type] of an agent's htblticketsubscribers row as the ticket page tests it: 3 is a manager
        /// who may read the ticket but not add to it (the page's script also hides the shortcuts for it).
        /// </summary>
        public enum SubscriptionType {
            manager_readonly = 3
        }
    }
}
