/*
 * Turns a transform hierarchy into a jointed physics chain at Start. The root gets a kinematic
 * Rigidbody, and then ScanChildren and MakeNode call each other down through every descendant.
 * Each descendant gets a Rigidbody and a CharacterJoint tied to its parent's body. The limit,
 * spring and damper values set in the constructor apply to every joint made.
 */
using System;
using UnityEngine;

[Serializable]
public class HairRigMaker : MonoBehaviour
{
public float twistLimit;
public float swing1Limit;
public float swing2Limit;
public float damper;
public float spring;

    public HairRigMaker  ()
    {
        twistLimit=40.00f;
        swing1Limit=40.00f;
        swing2Limit=20.00f;
        damper=8.00f;
        spring=3.00f;
    }

    public virtual void MakeNode  (Transform node,Transform parent)
    {
        // MakeNode adds this body before it recurses into the children, so the parent's body
        // exists by the time a child's joint connects to it.
        node.gameObject.AddComponent<Rigidbody>();

        CharacterJoint joint=node.gameObject.AddComponent<CharacterJoint>();
        joint.connectedBody=parent.rigidbody;
        joint.axis=new Vector3(0,1,0);
        joint.swingAxis=new Vector3(1,0,0);


        // SoftJointLimit is a struct, so each limit is copied, edited and written back. The twist
        // range is symmetric, for example -40 to 40.
        SoftJointLimit lowTwist=joint.lowTwistLimit;
        lowTwist.limit=-twistLimit;
        lowTwist.damper=damper;
        lowTwist.spring=spring;
        joint.lowTwistLimit=lowTwist;

        SoftJointLimit highTwist=joint.highTwistLimit;
        highTwist.limit=twistLimit;
        highTwist.damper=damper;
        highTwist.spring=spring;
        joint.highTwistLimit=highTwist;

        SoftJointLimit swing1=joint.swing1Limit;
        swing1.limit=swing1Limit;
        swing1.damper=damper;
        swing1.spring=spring;
        joint.swing1Limit=swing1;

        SoftJointLimit swing2=joint.swing2Limit;
        swing2.limit=swing2Limit;
        swing2.damper=damper;
        swing2.spring=spring;
        joint.swing2Limit=swing2;




        ScanChildren(node);
    }

    public virtual void ScanChildren  (Transform parent)
    {
        foreach(Transform child in parent)
            MakeNode(child,parent);

    }
		
    public virtual void Start  ()
    {
        gameObject.AddComponent<Rigidbody>();
        rigidbody.isKinematic=true;
        ScanChildren(transform);
    }
}
