using UnityEngine;
using System.Collections;
using System.Globalization;

/// <summary>
/// Finds the player's country and its flag. ConnectMenu and ulkegetir share one instance.
/// </summary>
public class CountryDetection : MonoBehaviour
{
    [HideInInspector]
    public string countryCode = string.Empty;
    [HideInInspector]
    public Texture2D flagTexture;
    [HideInInspector]
    public Vector2 flagDimensions;
    [HideInInspector]
    public bool done;

    public IEnumerator Locate()
    {
        // The country comes from the machine's region settings, so nothing has to be waited for.
        countryCode = RegionInfo.CurrentRegion.TwoLetterISORegionName;
        // The flag art is missing from the project: a blank texture named after the code stands in.
        flagTexture = new Texture2D(32, 20);
        flagTexture.name = countryCode;
        flagDimensions = new Vector2(flagTexture.width, flagTexture.height);
        done = true;
        yield break;
    }
}
