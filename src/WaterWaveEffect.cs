using UnityEngine;

/// <summary>
/// Camera image effect of a ripple spreading from a clicked point; the wave fades out over waveTime.
/// </summary>
public class WaterWaveEffect : PostEffectBase
{
    public float distanceFactor = 60f;
    public float timeFactor = -30f;
    public float totalFactor = 1f;
    public float waveWidth = 0.3f;
    public float waveSpeed = 0.3f;
    public float waveTime = 1.5f;

    Vector4 startPos = new Vector4(0.5f, 0.5f, 0f, 0f);
    float waveStartTime;

    /// <summary>
    /// Starts a ripple at a viewport position (x, y in 0..1).
    /// </summary>
    public void ClickPoint(Vector4 viewportPos)
    {
        startPos = viewportPos;
        waveStartTime = Time.time;
    }

    /// <summary>
    /// How far the ripple has spread since the click.
    /// </summary>
    public float CurWaveDistance
    {
        get { return (Time.time - waveStartTime) * waveSpeed; }
    }

    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        if (_Material == null || Time.time - waveStartTime > waveTime)
            return;
        _Material.SetFloat("_distanceFactor", distanceFactor);
        _Material.SetFloat("_timeFactor", timeFactor);
        _Material.SetFloat("_totalFactor", totalFactor);
        _Material.SetFloat("_waveWidth", waveWidth);
        _Material.SetFloat("_curWaveDis", CurWaveDistance);
        _Material.SetVector("_startPos", startPos);
    }
}
