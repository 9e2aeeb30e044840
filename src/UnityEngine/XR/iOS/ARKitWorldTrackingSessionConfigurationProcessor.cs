using UnityEngine;

namespace UnityEngine.XR.iOS
{
	public struct ARPoint 
	{
		public double x;
		public double y;
	}

	public struct ARSize 
	{
		public double width;
		public double height;
	}

	/// <summary>
	/// Built from a double-precision origin and size.
	/// </summary>
	public struct ARRect
	{
		public ARPoint origin;
		public ARSize size;
	}

	public struct ARLightEstimate 
	{
		public double ambientIntensity;
	}

	public struct ARPlaneAnchor
	{
		public string identifier;
		public Matrix4x4 transform;
		public ARPlaneAnchorAlignment alignment;
		public Vector3 center;
		public Vector3 extent;
	}

    public struct ARHitTestResult
    {
        public ARHitTestResultType type;
        public double distance;
        public Matrix4x4 localTransform;
        public Matrix4x4 worldTransform;
        public string anchorIdentifier;
        public bool isValid;
    }

    public struct ARAnchor
    {
        public string identifier;
        public Matrix4x4 transform;
    }

    public struct ARUserAnchor
    {
        public string identifier;
        public Matrix4x4 transform;
    }

    public struct ARTextureHandles
    {
        public System.IntPtr textureY;
        public System.IntPtr textureCbCr;
    }

	/// <summary>
	/// The code values are fixed and not consecutive; keep them as they are.
	/// </summary>
	public enum ARErrorCode : long
	{
        ARErrorCodeUnsupportedConfiguration = 100,
        ARErrorCodeSensorUnavailable = 101,
        ARErrorCodeSensorFailed = 102,
        ARErrorCodeWorldTrackingFailed = 200
	}

	/// <summary>
	/// Values 0 to 2 are set explicitly; keep them unchanged.
	/// </summary>
	public enum ARTrackingState : int 
	{
      ARTrackingStateNotAvailable  = 0,
      ARTrackingStateLimited       = 1,
      ARTrackingStateNormal        = 2,
	}

	/// <summary>
	/// Values are implicit, 0 to 3 in declaration order, so reordering changes them.
	/// </summary>
	public enum ARTrackingStateReason : int
	{
      ARTrackingStateReasonNone                 ,
      ARTrackingStateReasonInitializing         ,
      ARTrackingStateReasonExcessiveMotion      ,
      ARTrackingStateReasonInsufficientFeatures ,
	}

	/// <summary>
	/// Each member is a separate bit, so combine them with |.
	/// </summary>
	[System.FlagsAttribute()]
	public enum ARHitTestResultType : long 
	{
        ARHitTestResultTypeFeaturePoint = (1 << 0),
        ARHitTestResultTypeHorizontalPlane = (1 << 1),
        ARHitTestResultTypeVerticalPlane = (1 << 2),
        ARHitTestResultTypeExistingPlane = (1 << 3),
        ARHitTestResultTypeExistingPlaneUsingExtent = (1 << 4)
	}
	/// <summary>
	/// Horizontal is the only alignment, and it is 0.
	/// </summary>
	public enum ARPlaneAnchorAlignment : long {
		ARPlaneAnchorAlignmentHorizontal = 0,
	}

	public enum ARTrackingQuality : long {
		ARTrackingQualityNotAvailable,
		ARTrackingQualityLimited,
		ARTrackingQualityPoor,
		ARTrackingQualityGood,
	}

	/// <summary>
	/// The three intrinsics rows together form a 3x3 matrix.
	/// </summary>
	public struct ARCamera {
		public Matrix4x4 worldTransform;
		public Vector3 eulerAngles;
		public ARTrackingQuality trackingQuality;
        public Vector3 intrinsics_row1;
        public Vector3 intrinsics_row2;
        public Vector3 intrinsics_row3;
        public ARSize imageResolution;
	}
	/// <summary>
	/// lightEstimate is private, so code outside cannot read it.
	/// </summary>
	public struct ARFrame {
		public double timestamp;
		public System.IntPtr capturedImage;
		public ARCamera camera;
		private ARLightEstimate lightEstimate;
	}

    // the equivalent of above but suitable for directly exposing C# and Native Plugin
    public struct UnityARHitTestResult
    {
        public ARHitTestResultType type;
        public double distance;
        public Matrix4x4 localTransform;
        public Matrix4x4 worldTransform;
        /// <summary>
        /// Holds the anchor as a raw IntPtr rather than an identifier string.
        /// </summary>
        public System.IntPtr anchor;
        public bool isValid;
    }

    /// <summary>
    /// Shared scale constant; change it here rather than repeating the number.
    /// </summary>
    public static class ARScale
    {
        public const float Scale = 14.0f;
    }    

    /// <summary>
    /// Bits meant to be combined with |; no member is 0.
    /// </summary>
    public enum UnityARSessionRunOption
    {
        ARSessionRunOptionResetTracking = 1 << 0,
        ARSessionRunOptionRemoveExistingAnchors = 1 << 1
    }

    /// Enum of options for plane detection type to use.
    public enum UnityARPlaneDetection 
    {
        /// Don't do any plane detection.  Default.
        None = 0,

        /// Only detect horizontal planes
        Horizontal = 1,
    }

    /// Enum of options for align modes.  Only affects virtual object anchor positioning
    public enum UnityARAlignment
    {
        /// Default, object is anchored to horizontal plane orthogonal to gravity
        UnityARAlignmentGravity,

        /// Like gravity alignment, with rotation relative to compass heading
        UnityARAlignmentGravityAndHeading,

        /// Position relative to camera position at start.  Orientation relative to camera at start.
        UnityARAlignmentCamera
    }

    // the equivalent of above but suitable for marshaling from native plugin to c#
    internal struct internal_UnityARCamera {
        /// <summary>
        /// Field order and types make up the marshaled layout; reordering or retyping a field
        /// breaks the data exchange.
        /// </summary>
        public UnityARMatrix4x4 worldTransform;
        public UnityARMatrix4x4 projectionMatrix;
        public ARTrackingState trackingState;
        public ARTrackingStateReason trackingReason;
        public UnityVideoParams videoParams;
        public float ambientIntensity;
        public uint getPointCloudData;
     }

    [System.Serializable]
    public struct UnityVideoParams
    {
        /// <summary>
        /// Serializable, but cvPixelBufferPtr is a raw pointer.
        /// </summary>
        public int yWidth;
        public int yHeight;
        public int screenOrientation;
        public float texCoordScale;
        public System.IntPtr cvPixelBufferPtr;

    }
}
