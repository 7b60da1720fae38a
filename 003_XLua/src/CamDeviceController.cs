/*
 * Shows a device camera feed in this object's RawImage. CallWebCamera requests permission, chooses
 * a device by the wanted facing, starts a WebCamTexture and scales the image to cover the first
 * Canvas. Update then flips the scale vertically from the stored base scale, based on the reported
 * rotation and platform. The public Show, Switch and Hide methods set the wanted facing and start
 * or stop this flow.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CamDeviceController : MonoBehaviour
{
    [HideInInspector]
    public WebCamTexture webcamTexture = null;
    /// <summary>
    /// Base scale that Update flips on y; Start captures it and RecalculateScale replaces it.
    /// </summary>
    protected Vector3 mOriginalScale = new Vector3(0, 0, 0);
    protected E_CamDeviceType mCamDeviceType = E_CamDeviceType.eFrontFacing;

    /// <summary>
    /// SwitchWebCamera cycles through these integer values; eTypeCount is the number of real types,
    /// not a device.
    /// </summary>
    public enum E_CamDeviceType
    {
        eRear = 0,
        eFrontFacing,
        eTypeCount
    };

    private void Awake()
    {
    }

    // Use this for initialization
    private void Start()
    {
        mOriginalScale = transform.localScale;
    }

    // Update is called once per frame
    private void Update()
    {
        if (null != webcamTexture)
        {
            // On Android with the front camera, the base scale is kept at a rotation of 180 and
            // flipped otherwise; every other case does the reverse.
            if (Application.platform == RuntimePlatform.Android && mCamDeviceType == E_CamDeviceType.eFrontFacing)
            {
                if (webcamTexture.videoRotationAngle == 180)
                {
                    transform.localScale = mOriginalScale;
                }
                else
                {
                    transform.localScale = new Vector3(mOriginalScale.x, -mOriginalScale.y, mOriginalScale.z);
                }
            }
            else
            {
                if (webcamTexture.videoRotationAngle == 180)
                {
                    transform.localScale = new Vector3(mOriginalScale.x, -mOriginalScale.y, mOriginalScale.z);
                }
                else
                {
                    transform.localScale = mOriginalScale;
                }
            }
        }
    }

    protected IEnumerator CallWebCamera()
    {
        WJUtils.RequestCameraPermission();
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        // Either the Android permission or Unity's WebCam authorization is enough to continue.
        if (true == WJUtils.CheckPermission("android.permission.CAMERA") || Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            // Any running feed is stopped first, so only one texture plays at a time.
            if (webcamTexture != null)
            {
                webcamTexture.Stop();
                webcamTexture = null;
            }
            string deviceName = "";
            WebCamDevice[] cameraDevices = WebCamTexture.devices;
            Debug.Log("from nullptr test: cameraDevicesCount      " + cameraDevices.Length);
            if (cameraDevices.Length == 0)
            {
                Debug.Log("from nullptr test: <color=red>没有找到可用的相机设备</color>");
                // With no device found, a fresh run of this coroutine is started and this one
                // ends, so it keeps trying until a device appears.
                StartCoroutine(CallWebCamera());
                yield break;
            }
            else if (cameraDevices.Length == 1)
            {
                deviceName = cameraDevices[0].name;
            }
            else
            {
                // The first device whose facing matches mCamDeviceType wins; if none matches,
                // device 0 is used.
                for (int i = 0; i < cameraDevices.Length; ++i)
                {
                    Debug.Log("from nullptr test: Camera info: " + cameraDevices[i].name + "  " + cameraDevices[i].isFrontFacing);
                    if (mCamDeviceType == E_CamDeviceType.eRear && cameraDevices[i].isFrontFacing == false)
                    {
                        deviceName = cameraDevices[i].name;
                        break;
                    }
                    if (mCamDeviceType == E_CamDeviceType.eFrontFacing && cameraDevices[i].isFrontFacing == true)
                    {
                        deviceName = cameraDevices[i].name;
                        break;
                    }
                }
                if (deviceName == "")
                {
                    deviceName = cameraDevices[0].name;
                }
            }
            // Display size and 40 fps are requested values; the device may deliver a different
            // resolution.
            webcamTexture = new WebCamTexture(deviceName, Display.main.systemWidth, Display.main.systemHeight, 40);
            var texture = this.GetComponent<RawImage>();
            texture.texture = webcamTexture;
            RecalculateScale(texture);
            webcamTexture.Play();
            // A width of 16 or less is taken to mean real frames have not arrived yet; scale is
            // recalculated once the true size is known.
            while (webcamTexture != null && webcamTexture.width <= 16)
            {
                yield return new WaitForEndOfFrame();
            }
            RecalculateScale(texture);
        }
    }

    public void ShowWebCamera(E_CamDeviceType camType)
    {
        mCamDeviceType = camType;
        StartCoroutine(CallWebCamera());
    }

    public void ShowWebCameraRearFacing()
    {
        mCamDeviceType = E_CamDeviceType.eRear;
        StartCoroutine(CallWebCamera());
    }

    public void HideWebCamera()
    {
        if (webcamTexture != null)
        {
            webcamTexture.Stop();
            webcamTexture = null;
        }
    }

    private void OnDestroy()
    {
        HideWebCamera();
    }

    public void SwitchWebCamera()
    {
        int curIndex = (int)mCamDeviceType;
        // Example: eFrontFacing (1) becomes 2 % 2 = 0, eRear; eRear becomes 1.
        curIndex = ++curIndex % (int)E_CamDeviceType.eTypeCount;
        ShowWebCamera((E_CamDeviceType)curIndex);
    }

    /// <summary>
    /// SetNativeSize sizes the rect to the texture's pixels, then one uniform scale makes it cover
    /// the canvas. A texture relatively narrower than the canvas is fitted to width, so its height
    /// overflows; otherwise it is fitted to height. Example: 640x480 on a 1920x1080 canvas gives
    /// scale 1920/640 = 3 and a height of 1440.
    /// </summary>
    private void RecalculateScale(RawImage texture)
    {
        if (webcamTexture == null)
            return;

        texture.SetNativeSize();
        Canvas canvas = FindObjectsOfType<Canvas>().First();

        var rect = (canvas.transform as RectTransform).rect;
        float canvasWidth = rect.width;
        float canvasHeith = rect.height;
        float textureWidth = texture.texture.width * 1.0f;
        float textureHeight = texture.texture.height * 1.0f;
        float textureRatio = textureWidth / textureHeight;
        float canvasRatio = canvasWidth / canvasHeith;
        float scale = 0;
        if (textureRatio < canvasRatio)
        {
            scale = canvasWidth / texture.rectTransform.rect.width;
        }
        else
        {
            scale = canvasHeith / texture.rectTransform.rect.height;
        }

        Debug.Log(webcamTexture.width + "----webtexturewidth");
        Debug.Log(webcamTexture.height + "-----webtextureHeight");
        Debug.Log(rect.height + "rectHeight");
        Debug.Log(rect.width + "rectwidth");

        Debug.Log(Display.main.systemWidth + "displayWidth-----");
        Debug.Log(Display.main.systemHeight + "displayHeights-----");

        // Stored as the new base so later flips in Update keep this fit.
        mOriginalScale = new Vector3(scale, scale, scale);
        transform.localScale = mOriginalScale;
    }
}
