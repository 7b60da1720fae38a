using UnityEngine;

namespace TALVAREN
{
    //回転制限
    public class RotationLimit : MonoBehaviour
    {
        /// <summary>
        /// Degrees the local rotation may turn away from the default local rotation.
        /// </summary>
        public float Limit = 45.0f;
        protected Quaternion mDefaultLocalRotation = Quaternion.identity;

        void Awake()
        {
            SetDefaultLocalRotation();
        }

        //現在のローカル回転をデフォルトにする
        public void SetDefaultLocalRotation()
        {
            mDefaultLocalRotation = transform.localRotation;
        }

        //制限を適用
        public void Apply()
        {
            transform.localRotation = Quaternion.RotateTowards(mDefaultLocalRotation, transform.localRotation, Limit);
        }
    }
}
