/*
 * Colors star sprites from a score counted in thirds: white for each full star, a tint for a star
 * two-thirds done, gray for the rest.
 */
using UnityEngine;

public class StarHelper {


    public static void renderStar(UISprite[] sprites, int star)
    {
        // E.g. star=8 gives light=2 with remainder 2, so sprites 0 and 1 are white and sprite 2 is
        // tinted; star=7 displays like 6.
        int floor = star % 3;

        int light;
        // 全亮
        bool flash = false;
        if( floor == 0 ) {
            light = star / 3;
        }
        else {
            light = star / 3;
            // 是否要闪
            if( floor == 2 ){
                flash = true;
            }
        }

        for( int i = 0; i < sprites.Length; i ++ ) {
            // 设置全亮
            if( light > 0 && i < light ){
                sprites[i].color = Color.white;
            }
            // 设置闪
            else if( flash && i == light ) {
                sprites[i].color = new Color(86f / 255f, 90f / 255f, 145f / 255f);//这个颜色最适合需求要求 86,90,145
            }
            else{
                sprites[i].color = Color.gray;
            }
        }
    }
}
