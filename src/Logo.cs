/*
 * Plays a logo intro as a coroutine. ShowLogo shows each texture in li_tx in turn, fades the
 * texture out, waits one second, then hides the whole object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Logo : MonoBehaviour {
    public UITexture                tx_Texture;
    public List<Texture>            li_tx = new  List<Texture>();

    public void Hide()
    {
        gameObject.SetActive( false );
    }

    public IEnumerator ShowLogo()
    {
        tx_Texture.gameObject.SetActive( true );

        gameObject.SetActive( true );

        for( int i = 0; i < li_tx.Count; i++ )
        {
            tx_Texture.mainTexture = li_tx[i];
            yield return new WaitForSeconds( 0.05f );
        }

        while( true )
        {
            if( tx_Texture.alpha <= 0.0f )
            {
                tx_Texture.alpha = 0.0f;
                tx_Texture.gameObject.SetActive( false );
                break;
            }
            // Alpha drops by 0.8 per second of frame time, so a fade from 1 takes about 1.25
            // seconds.
            tx_Texture.alpha -= Time.deltaTime * 0.8f;
            yield return new WaitForSeconds( 0.01f );
        }

        yield return new WaitForSeconds( 1 );

        Hide();
    }

}
