using UnityEngine;
using NiceJson;
namespace Renrivex.Plugins
{
    /// <summary>
    /// Base for components that receive native text-input events. It registers with MobileInput on
    /// Start and unregisters on destroy.
    /// </summary>
    public abstract class MobileInputReceiver : MonoBehaviour
    {
        #region Private fields

        /// <summary>  
        /// Plugin Id  
        /// </summary>  
        int _id;

        #endregion

        #region Lifecycle methods

        /// <summary>  
        /// Unity start method  
        /// </summary>  
        protected virtual void Start()
        {
            // The id identifies this receiver in every Execute call until it is destroyed.
            _id = MobileInput.Register(this);
        }

        /// <summary>  
        /// Unity destroy method  
        /// </summary>  
        protected virtual void OnDestroy()
        {
            // Unregisters so the plugin does not call into a destroyed receiver. If Start never
            // ran, this passes the default id 0.
            MobileInput.RemoveReceiver(_id);
        }

        #endregion

        #region Abstract methods

        /// <summary>  
        /// Invoke mobile action to send values  
        /// </summary>  
        public abstract void Send(JsonObject data);

        /// <summary>  
        /// Invoke mobile action to close  
        /// </summary>  
        public abstract void Hide();

        #endregion

        #region Implementation actions

        /// <summary>  
        /// Send result to Plugin  
        /// </summary>  
        /// <param name="data">Result to plugin</param>  
        protected void Execute(JsonObject data)
        {
            // Routes data to the plugin under this receiver's id, so it works only after Start has
            // registered.
            MobileInput.Execute(_id, data);
        }

        #endregion
    }
}
