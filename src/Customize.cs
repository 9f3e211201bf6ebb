/*
 * Applies costume parts to a character object by icon number. Head, hair and face positions get a
 * sprite from Resources. Body, arm, leg and skirt positions get a texture, or through
 * ModelChange_Method a mesh, material and bones, on a SkinnedMeshRenderer. Every method works on
 * the renderers listed in the object's PartsManager, matched by equip position. ChangeParts fans
 * one ID out to several positions by adding 1000 per extra piece, and the ten-thousands digit
 * decides whether hair or skirt is included.
 */
using UnityEngine;

public class Customize : Singleton<Customize> 
{
    public enum eParts
    {
        Head,
        Hair,
        Face,
        Body
    }

    private int temp;

    /// <summary>
    /// Turns one costume slot into one or more equip positions. Example: Head with 20005 sets Head
    /// 20005 and, because 20005/10000 is 2, also Hair 21005. Body with 20003 sets Body 20003, ArmL
    /// 21003, ArmR 22003, LegL 23003 and LegR 24003. For the same digit 2 it also sets Skirt 25003.
    /// Hair has no case here, so passing it changes nothing.
    /// </summary>
    public void ChangeParts(GameObject _BaseObj, eParts _Parts, int _IconID)
    {
        switch(_Parts)
        {
            case eParts.Head:
                D_ChangeParts(_BaseObj, PartsManager.eEpuipPos.Head, _IconID);
                temp = _IconID/10000;
                if(temp == 2)
                {
                    D_ChangeParts(_BaseObj, PartsManager.eEpuipPos.Hair, _IconID+1000);
                }
                break;
            case eParts.Face:
                D_ChangeParts(_BaseObj, (PartsManager.eEpuipPos)_Parts, _IconID);
                break;
            case eParts.Body:
                D_ChangeParts(_BaseObj, PartsManager.eEpuipPos.Body, _IconID);
                D_ChangeParts(_BaseObj, PartsManager.eEpuipPos.ArmL, _IconID+1000);
                D_ChangeParts(_BaseObj, PartsManager.eEpuipPos.ArmR, _IconID+2000);
                D_ChangeParts(_BaseObj, PartsManager.eEpuipPos.LegL, _IconID+3000);
                D_ChangeParts(_BaseObj, PartsManager.eEpuipPos.LegR, _IconID+4000);
                temp = _IconID/10000;
                if(temp == 2)
                {
                    D_ChangeParts(_BaseObj, PartsManager.eEpuipPos.Skirt, _IconID+5000);
                }
                break;
        }        
    }

    /// <summary>
    /// Sprite positions load 'Character/2D_Parts/&lt;position name&gt;/&lt;number&gt;'.
    /// Resources.Load yields null for a missing asset, which clears the sprite. Mesh positions go
    /// on to ImageChange_Method, and any other position is ignored.
    /// </summary>
    private void D_ChangeParts(GameObject _BaseObj, PartsManager.eEpuipPos _EquipPos, int _Number)
    {
        switch(_EquipPos)
        {
        case PartsManager.eEpuipPos.Head:
        case PartsManager.eEpuipPos.Hair:
        case PartsManager.eEpuipPos.Face:    
            string RoadPath = "Character/2D_Parts/" + _EquipPos.ToString() + "/" + _Number.ToString();
            Sprite GetSprite = (Sprite)Resources.Load(RoadPath, typeof(Sprite));  
            PartsManager tempMgr = _BaseObj.GetComponent<PartsManager>();
            PartsManager.Parts_Info m_Epuip = tempMgr.m_Parts_Renderers.Find(part => part.Epuip.Equals(_EquipPos));
            SpriteRenderer GetSpriteRenderer = m_Epuip.Parts_Renderer.GetComponent<SpriteRenderer>();

            GetSpriteRenderer.sprite = GetSprite;
            break;
        case PartsManager.eEpuipPos.Body:
        case PartsManager.eEpuipPos.ArmL:
        case PartsManager.eEpuipPos.ArmR:
        case PartsManager.eEpuipPos.LegL:
        case PartsManager.eEpuipPos.LegR:
        case PartsManager.eEpuipPos.Skirt:
            ImageChange_Method(_BaseObj, _EquipPos, _Number);
            break;
        }
    }

    public void ImageChange_Method(GameObject _BaseObj, PartsManager.eEpuipPos _EquipPos, int _Number)
    {
        // Folds a part number onto a shared texture ID: it keeps the ten-thousands digit, forces
        // the thousands digit to 4 and keeps the last three digits. Example: 21003 gives 20000 +
        // 4000 + 3 = 24003. For Body 20003, every piece ChangeParts derives (20003 through 25003)
        // lands on 24003 and reads the same texture.
        int _AccNumber = (_Number / 10000) * 10000 + 4000 + (_Number % 1000);

        string RoadPath = "Character/3D_Parts/Body/" + _AccNumber.ToString();
         
        PartsManager tempMgr = _BaseObj.GetComponent<PartsManager>();
        PartsManager.Parts_Info m_Epuip = tempMgr.m_Parts_Renderers.Find(part => part.Epuip.Equals(_EquipPos));
        SkinnedMeshRenderer GetSpriteRenderer = m_Epuip.Parts_Renderer.GetComponent<SkinnedMeshRenderer>();
        // Reading material rather than sharedMaterial gives this renderer its own material
        // instance, so the texture set below affects only this part.
        Material GetMateral = GetSpriteRenderer.material;

        Texture GetTexture = (Texture)Resources.Load(RoadPath, typeof(Texture));

        // A missing texture logs the part number and keeps the current texture.
        if (GetTexture == null)
        {
            Debug.LogError(_Number + " : 없는 이미지!!");
            return;
        }

        GetMateral.SetTexture("_MainTex", GetTexture);
    }   

    /// <summary>
    /// Loads the prefab at 'Character/3D_Parts/Body/&lt;folded ID&gt;/&lt;number&gt;_GEO', using
    /// the same folding as ImageChange_Method. It copies the mesh and material of the prefab's
    /// first SkinnedMeshRenderer onto this part, then rebinds the bones. A missing prefab returns
    /// silently.
    /// </summary>
    public void ModelChange_Method(GameObject _BaseObj, PartsManager.eEpuipPos _EquipPos, int _Number)
    {
        int _AccNumber = (_Number / 10000) * 10000 + 4000 + (_Number % 1000);

        string RoadPath = "Character/3D_Parts/Body/" + _AccNumber.ToString() + "/" + _Number.ToString() + "_GEO";
         
        PartsManager tempMgr = _BaseObj.GetComponent<PartsManager>();
        PartsManager.Parts_Info m_Epuip = tempMgr.m_Parts_Renderers.Find(part => part.Epuip.Equals(_EquipPos));
        SkinnedMeshRenderer GetSpriteRenderer = m_Epuip.Parts_Renderer.GetComponent<SkinnedMeshRenderer>();

        GameObject obj = (GameObject)Resources.Load(RoadPath);

        if(obj == null)
            return;

        SkinnedMeshRenderer part = obj.GetComponentInChildren<SkinnedMeshRenderer>();

        GetSpriteRenderer.sharedMaterial = part.sharedMaterial;
        GetSpriteRenderer.sharedMesh = part.sharedMesh;

        // The prefab's bones belong to the prefab, so each is replaced by the transform of the
        // same name under the character's 'Bone' child, including that child itself. The first
        // name match wins.
        Transform[] bones = new Transform[part.bones.Length];

        Transform _bone = _BaseObj.transform.FindChild("Bone");

        for( var i = 0; i < part.bones.Length; i++ ) 
        {
            Transform target = null;

            foreach( Transform child in _bone.GetComponentsInChildren( typeof( Transform ) ) )
            {
                if(child.name == part.bones[i].name)
                {
                    target = child;
                    break;
                }
            }

            // Mesh and material are already assigned when this throws, and the renderer's bones
            // are left as they were.
            if ( target == null ) 
            {
                throw new System.Exception("Bone not found: " + part.bones[i].name);
            }

            bones[i] = target;
        }

        GetSpriteRenderer.bones = bones;
    }

    /// <summary>
    /// Tints every listed part that has a renderer: sprite parts through SpriteRenderer.color, mesh
    /// parts through their material color. With isColor false the color becomes opaque white, which
    /// removes any tint. Positions outside both groups are skipped.
    /// </summary>
    public void SetColor(GameObject _BaseObj, Color _Color, bool isColor)
    {
        PartsManager tempMgr = _BaseObj.GetComponent<PartsManager>();
        
        System.Collections.Generic.List<PartsManager.Parts_Info> m_Epuips = tempMgr.m_Parts_Renderers;

        for (int i = 0; i < m_Epuips.Count; i++)
        {
            if (m_Epuips[i].Parts_Renderer == null) continue;

            PartsManager.Parts_Info m_Epuip = m_Epuips[i];

            switch (m_Epuip.Epuip)
            {
                case PartsManager.eEpuipPos.Head:
                case PartsManager.eEpuipPos.Hair:
                case PartsManager.eEpuipPos.Face:    

                    SpriteRenderer GetSpriteRenderer = m_Epuip.Parts_Renderer.GetComponent<SpriteRenderer>();

                    if (isColor)
                    {
                        GetSpriteRenderer.color = _Color; 
                    }
                    else
                    {
                        GetSpriteRenderer.color = new Color(1,1,1,1); 
                    }
    
                    break;

                case PartsManager.eEpuipPos.Body:
                case PartsManager.eEpuipPos.ArmL:
                case PartsManager.eEpuipPos.ArmR:
                case PartsManager.eEpuipPos.LegL:
                case PartsManager.eEpuipPos.LegR:
                case PartsManager.eEpuipPos.Skirt:

                    SkinnedMeshRenderer GetSpriteRenderer1 = m_Epuip.Parts_Renderer.GetComponent<SkinnedMeshRenderer>();

                    if (isColor)
                    {
                        GetSpriteRenderer1.material.color = _Color;
                    }
                    else
                    {
                        GetSpriteRenderer1.material.color = new Color(1,1,1,1);
                    }
                    
                    break;
            }
        }
    }
}
