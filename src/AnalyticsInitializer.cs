/*
 * Starts all analytics services once, when this component's scene starts.
 */
using UnityEngine;

public class AnalyticsInitializer : MonoBehaviour
{
    private void Start()
    {
        AnalyticsWrapper.InitializeAnalytics();
    }
}
