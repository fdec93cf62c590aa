/*
 * Each frame, slides every active heart toward the next free slot, so hiding one heart lets the
 * later hearts close the gap. Apagar hides one heart and Prender shows them all again.
 */
using UnityEngine;

public class CorazonesUI : MonoBehaviour
{
    public Transform[] positions;
    public GameObject[] corazones;

    // Update is called once per frame
    private void Update()
    {
        Render();
    }

    private void Render()
    {
        int indexPos = 0;

        for (int i = 0; i < positions.Length; i++)
        {
            if (corazones[i].activeSelf)
            {
                Vector2 posInterpolar = corazones[i].transform.position;
                // indexPos counts only active hearts: with heart 0 hidden, heart 1 eases to slot
                // 0, covering deltaTime × 10 of the remaining distance each frame, about a sixth
                // at 60 fps.
                posInterpolar = Vector2.Lerp(posInterpolar, positions[indexPos].position, Time.deltaTime * 10f);

                corazones[i].transform.position = posInterpolar;
                indexPos++;
            }
        }
    }

    public void Apagar()
    {
        // Hides only the lowest-index active heart, then stops.
        for (int i = 0; i < corazones.Length; i++)
        {
            if (corazones[i].activeSelf)
            {
                corazones[i].SetActive(false);
                return;
            }
        }
    }

    public void Prender()
    {
        // Reactivates every hidden heart, not just one.
        for (int i = corazones.Length - 1; i >= 0; i--)
        {
            if (!corazones[i].activeSelf)
            {
                corazones[i].SetActive(true);
            }
        }
    }
}
