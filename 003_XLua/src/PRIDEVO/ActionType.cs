using UnityEngine;

namespace PRIDEVO
{
    /// <summary>
    /// With no explicit values, launch is 0 and each member is one more, so append new events after
    /// payment_failed to keep existing numbers.
    /// </summary>
    public enum ActionType
    {
        /// <summary>  
        /// App冷启动  
        /// </summary>  
        launch,
        /// <summary>  
        /// App安装  
        /// </summary>  
        install,
        /// <summary>  
        /// App活跃  
        /// </summary>  
        active,
        /// <summary>  
        /// 用户会话开始  
        /// </summary>  
        sessionIn,
        /// <summary>  
        /// 用户会话结束  
        /// </summary>  
        sessionOut,
        /// <summary>  
        /// 充值  
        /// </summary>  
        purchase,
        /// <summary>  
        /// 自定义事件  
        /// </summary>  
        custom,

        enter_product_details_page,
        place_order,
        exit_product_details_page,

        payment_success,
        payment_failed,
    }
}
