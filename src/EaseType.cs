/// <summary>
/// Declares a float-to-float curve delegate and an enum naming easing curve variants.
/// </summary>
public delegate float Easer(float t);

public enum EaseType {
	Linear,
	QuadIn,
	QuadOut,
	QuadInOut,
	CubeIn,
	CubeOut,
	CubeInOut,
	BackIn,
	BackOut,
	BackInOut,
	ExpoIn,
	ExpoOut,
	ExpoInOut,
	SineIn,
	SineOut,
	SineInOut,
	ElasticIn,
	ElasticOut,
	ElasticInOut
};
