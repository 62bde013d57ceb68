/*
 * Coroutine that jitters this object's local x and y by up to magnitude each frame for duration
 * seconds, leaving z alone; start it with StartCoroutine.
 */
using System.Collections;
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public IEnumerator Shake (float duration, float magnitude)
    {
        Vector3 originPosition = transform.localPosition;

        float elapsed = 0f;

        while(elapsed < duration)
        {
            float x = Random.Range(-1f, 1f) * magnitude;
            float y = Random.Range(-1f, 1f) * magnitude;

            transform.localPosition = new Vector3(x + originPosition.x, y + originPosition.y, originPosition.z);

            elapsed += Time.deltaTime;

            yield return null;
        }

        // The last frame leaves a random offset, so the start position is restored exactly.
        transform.localPosition = originPosition;
    }
}
