/// <summary>
/// Reads the position of one GameObject and replaces its Y component with the float result of an
/// AddFloat node, fed that Y and the caller's Value array. The rebuilt vector is then passed, with
/// a second GameObject array, to a SetGameObjectPosition node. A call to In stores the three inputs
/// in fields and runs a synchronous chain: Relay_In_3 reads, Relay_In_2 splits, Relay_In_1 adjusts
/// Y, Relay_In_8 recombines and Relay_In_7 applies. Each step continues only when the previous node
/// reports Out, and the last step raises the pulse returned by the Out property.
/// </summary>
[FriendlyName("", "")]
[NodePath("Graphs")]
[System.Serializable]
public class @SetPosition : uScriptLogic {
    private UnityEngine.GameObject parentGameObject;
    [FriendlyName("Out")]
    public bool Out { get {
            bool temp = output_Link_Out;
            if (temp) output_Link_Out = false;
            
            return temp;
        } }
    private uScript_GUI thisScriptsOnGuiListener;
    private bool output_Link_Out = false;
    /// <summary>
    /// Caller inputs cached by In: external_10 is the object whose position is read, external_11
    /// holds the objects to move and external_13 holds the Value floats.
    /// </summary>
    UnityEngine.GameObject external_10;
    /// <summary>
    /// Position components shared between relays: local_5 holds X, local_4 holds Y (later
    /// overwritten with the AddFloat result) and local_0 holds Z. local_6 holds the read vector and
    /// later the rebuilt one.
    /// </summary>
    float local_0_System_Single = (float)0;
    float local_4_System_Single = (float)0;
    float local_5_System_Single = (float)0;
    UnityEngine.Vector3 local_6_UnityEngine_Vector3 = new UnityEngine.Vector3(0f, 0f, 0f);
    uScriptAct_AddFloat logic_uScriptAct_AddFloat_uScriptAct_AddFloat_1 = new uScriptAct_AddFloat( );
    /// <summary>
    /// Scratch arrays reused across calls. They start empty and are resized inside Relay_In_1 as
    /// needed.
    /// </summary>
    float[] logic_uScriptAct_AddFloat_A_1 = new float[]{};
    float[] logic_uScriptAct_AddFloat_B_1 = new float[]{};
    bool logic_uScriptAct_AddFloat_Out_1 = (bool)true;
    float logic_uScriptAct_AddFloat_FloatResult_1;
    int logic_uScriptAct_AddFloat_IntResult_1;
    uScriptAct_GetComponentsVector3 logic_uScriptAct_GetComponentsVector3_uScriptAct_GetComponentsVector3_2 = new uScriptAct_GetComponentsVector3( );
    UnityEngine.Vector3 logic_uScriptAct_GetComponentsVector3_InputVector3_2 = new UnityEngine.Vector3( );
    bool logic_uScriptAct_GetComponentsVector3_Out_2 = (bool)true;
    float logic_uScriptAct_GetComponentsVector3_X_2;
    float logic_uScriptAct_GetComponentsVector3_Y_2;
    float logic_uScriptAct_GetComponentsVector3_Z_2;
    uScriptAct_GetPositionAndRotation logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_3 = new uScriptAct_GetPositionAndRotation( );
    UnityEngine.GameObject logic_uScriptAct_GetPositionAndRotation_Target_3 = default(UnityEngine.GameObject);
    /// <summary>
    /// False is passed as GetLocal on every read, and nothing in this class changes it.
    /// </summary>
    bool logic_uScriptAct_GetPositionAndRotation_GetLocal_3 = (bool)false;
    bool logic_uScriptAct_GetPositionAndRotation_Out_3 = (bool)true;
    UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Position_3 = new UnityEngine.Vector3( );
    UnityEngine.Quaternion logic_uScriptAct_GetPositionAndRotation_Rotation_3 = new UnityEngine.Quaternion(0.0f, 0.0f, 0.0f, 1.0f);
    UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_EulerAngles_3 = new UnityEngine.Vector3( );
    UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Forward_3 = new UnityEngine.Vector3( );
    UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Up_3 = new UnityEngine.Vector3( );
    UnityEngine.Vector3 logic_uScriptAct_GetPositionAndRotation_Right_3 = new UnityEngine.Vector3( );
    UnityEngine.GameObject[] external_11 = new UnityEngine.GameObject[]{};
    uScriptAct_SetGameObjectPosition logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_7 = new uScriptAct_SetGameObjectPosition( );
    UnityEngine.GameObject[] logic_uScriptAct_SetGameObjectPosition_Target_7 = new UnityEngine.GameObject[]{};
    UnityEngine.Vector3 logic_uScriptAct_SetGameObjectPosition_Position_7 = new UnityEngine.Vector3( );
    /// <summary>
    /// AsOffset stays false, so the node always receives the rebuilt vector with this flag cleared.
    /// </summary>
    bool logic_uScriptAct_SetGameObjectPosition_AsOffset_7 = (bool)false;
    bool logic_uScriptAct_SetGameObjectPosition_Out_7 = (bool)true;
    float[] external_13 = new float[]{};
    uScriptAct_SetComponentsVector3 logic_uScriptAct_SetComponentsVector3_uScriptAct_SetComponentsVector3_8 = new uScriptAct_SetComponentsVector3( );
    float logic_uScriptAct_SetComponentsVector3_X_8;
    float logic_uScriptAct_SetComponentsVector3_Y_8;
    float logic_uScriptAct_SetComponentsVector3_Z_8;
    bool logic_uScriptAct_SetComponentsVector3_Out_8 = (bool)true;
    UnityEngine.Vector3 logic_uScriptAct_SetComponentsVector3_OutputVector3_8 = new UnityEngine.Vector3( );
    private void SyncUnityHooks() {
        SyncEventListeners();
    }
    /// <summary>
    /// Stores the owner and hands it to each of the five action nodes. The component calls this
    /// right after Awake.
    /// </summary>
    public override void SetParent(UnityEngine.GameObject g) {
        parentGameObject = g;
        logic_uScriptAct_AddFloat_uScriptAct_AddFloat_1.SetParent(g);
        logic_uScriptAct_GetComponentsVector3_uScriptAct_GetComponentsVector3_2.SetParent(g);
        logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_3.SetParent(g);
        logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_7.SetParent(g);
        logic_uScriptAct_SetComponentsVector3_uScriptAct_SetComponentsVector3_8.SetParent(g);
    }
    public void Awake() {
    }
    /// <summary>
    /// Start and Update only call SyncEventListeners, which has no body, and OnDestroy calls an
    /// equally empty unregister step. Nothing happens per frame; all work runs from In.
    /// </summary>
    public void Start() {
        SyncUnityHooks();
    }
    public void Update() {
        SyncEventListeners();
    }
    private void SyncEventListeners() {
    }
    public void OnDestroy() {
        UnregisterEventListeners();
    }
    private void UnregisterEventListeners() {
    }
    [FriendlyName("In", "")]
    public void In([FriendlyName("Value", "")]float[] Value, [FriendlyName("Set Position", "")]UnityEngine.GameObject[] Set_Position, [FriendlyName("Get Position", "")]UnityEngine.GameObject Get_Position) {
        // Clearing the flag first means Out reads true only if this call's chain reaches its end.
        output_Link_Out = (bool)false;
        // The arrays are stored by reference here. Relay_In_1 and Relay_In_7 later copy them into
        // node-owned arrays.
        external_13 = (float[] )Value;
        external_11 = (UnityEngine.GameObject[] )Set_Position;
        external_10 = (UnityEngine.GameObject )Get_Position;
        // Entering at node 3 runs the whole chain synchronously before In returns.
        Relay_In_3();
    }
    private void Relay_In_1() {
        {
            // A always holds one element, the current Y. It grows from length 0 to 1 on the first
            // call and is reused after that.
            int index = (int)0;
            if (logic_uScriptAct_AddFloat_A_1.Length <= index) {
                System.Array.Resize(ref logic_uScriptAct_AddFloat_A_1, index + 1);
            }
            logic_uScriptAct_AddFloat_A_1[index++] = local_4_System_Single;
        }
        {
            System.Array __array_B = null;
            int index = (int)0;
            // B is resized to exactly Value's length and overwritten. For example, a Value of 3
            // floats resizes B from 0 to 3, and a later call with 2 floats shrinks it to 2. A null
            // Value throws at the Length read.
            __array_B = external_13;
            if (logic_uScriptAct_AddFloat_B_1.Length != (index + __array_B.Length)) {
                System.Array.Resize(ref logic_uScriptAct_AddFloat_B_1, (int)(index + __array_B.Length));
            }
            System.Array.Copy(__array_B, 0, logic_uScriptAct_AddFloat_B_1, index, __array_B.Length);
            index += __array_B.Length;
        }
        logic_uScriptAct_AddFloat_uScriptAct_AddFloat_1.In(logic_uScriptAct_AddFloat_A_1, logic_uScriptAct_AddFloat_B_1, out logic_uScriptAct_AddFloat_FloatResult_1, out logic_uScriptAct_AddFloat_IntResult_1);
        // The float result replaces Y, while X and Z keep the values read earlier.
        local_4_System_Single = logic_uScriptAct_AddFloat_FloatResult_1;
        {
            bool test = logic_uScriptAct_AddFloat_uScriptAct_AddFloat_1.Out;
            if (true == test) {
                Relay_In_8();
            }
        }
    }
    private void Relay_In_2() {
        // Splits the read position so that Y can be changed on its own.
        logic_uScriptAct_GetComponentsVector3_InputVector3_2 = local_6_UnityEngine_Vector3;
        logic_uScriptAct_GetComponentsVector3_uScriptAct_GetComponentsVector3_2.In(logic_uScriptAct_GetComponentsVector3_InputVector3_2, out logic_uScriptAct_GetComponentsVector3_X_2, out logic_uScriptAct_GetComponentsVector3_Y_2, out logic_uScriptAct_GetComponentsVector3_Z_2);
        local_5_System_Single = logic_uScriptAct_GetComponentsVector3_X_2;
        local_4_System_Single = logic_uScriptAct_GetComponentsVector3_Y_2;
        local_0_System_Single = logic_uScriptAct_GetComponentsVector3_Z_2;
        {
            bool test = logic_uScriptAct_GetComponentsVector3_uScriptAct_GetComponentsVector3_2.Out;
            if (true == test) {
                Relay_In_1();
            }
        }
    }
    private void Relay_In_3() {
        // Reads the transform of the Get Position object. Only the position output is kept; the
        // rotation and direction outputs are not used.
        logic_uScriptAct_GetPositionAndRotation_Target_3 = external_10;
        logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_3.In(logic_uScriptAct_GetPositionAndRotation_Target_3, logic_uScriptAct_GetPositionAndRotation_GetLocal_3, out logic_uScriptAct_GetPositionAndRotation_Position_3, out logic_uScriptAct_GetPositionAndRotation_Rotation_3, out logic_uScriptAct_GetPositionAndRotation_EulerAngles_3, out logic_uScriptAct_GetPositionAndRotation_Forward_3, out logic_uScriptAct_GetPositionAndRotation_Up_3, out logic_uScriptAct_GetPositionAndRotation_Right_3);
        local_6_UnityEngine_Vector3 = logic_uScriptAct_GetPositionAndRotation_Position_3;
        {
            bool test = logic_uScriptAct_GetPositionAndRotation_uScriptAct_GetPositionAndRotation_3.Out;
            if (true == test) {
                Relay_In_2();
            }
        }
    }
    private void Relay_In_7() {
        {
            System.Array __array_Target = null;
            int index = (int)0;
            __array_Target = external_11;
            // The target array is resized to the length of Set Position and overwritten, so
            // targets from an earlier call never linger. An empty Set Position leaves it empty.
            if (logic_uScriptAct_SetGameObjectPosition_Target_7.Length != (index + __array_Target.Length)) {
                System.Array.Resize(ref logic_uScriptAct_SetGameObjectPosition_Target_7, (int)(index + __array_Target.Length));
            }
            System.Array.Copy(__array_Target, 0, logic_uScriptAct_SetGameObjectPosition_Target_7, index, __array_Target.Length);
            index += __array_Target.Length;
        }
        // At this point local_6 holds the vector rebuilt by Relay_In_8, not the originally read
        // position.
        logic_uScriptAct_SetGameObjectPosition_Position_7 = local_6_UnityEngine_Vector3;
        logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_7.In(logic_uScriptAct_SetGameObjectPosition_Target_7, logic_uScriptAct_SetGameObjectPosition_Position_7, logic_uScriptAct_SetGameObjectPosition_AsOffset_7);
        {
            bool test = logic_uScriptAct_SetGameObjectPosition_uScriptAct_SetGameObjectPosition_7.Out;
            if (true == test) {
                Relay_Connection_12();
            }
        }
    }
    private void Relay_In_8() {
        // Recombines X and Z as read with the adjusted Y. For example, a read position of (1, 2,
        // 3) whose Y comes back as 5 becomes (1, 5, 3).
        logic_uScriptAct_SetComponentsVector3_X_8 = local_5_System_Single;
        logic_uScriptAct_SetComponentsVector3_Y_8 = local_4_System_Single;
        logic_uScriptAct_SetComponentsVector3_Z_8 = local_0_System_Single;
        logic_uScriptAct_SetComponentsVector3_uScriptAct_SetComponentsVector3_8.In(logic_uScriptAct_SetComponentsVector3_X_8, logic_uScriptAct_SetComponentsVector3_Y_8, logic_uScriptAct_SetComponentsVector3_Z_8, out logic_uScriptAct_SetComponentsVector3_OutputVector3_8);
        local_6_UnityEngine_Vector3 = logic_uScriptAct_SetComponentsVector3_OutputVector3_8;
        {
            bool test = logic_uScriptAct_SetComponentsVector3_uScriptAct_SetComponentsVector3_8.Out;
            if (true == test) {
                Relay_In_7();
            }
        }
    }
    /// <summary>
    /// Connection relays other than 12 have no body.
    /// </summary>
    private void Relay_Connection_9() {
    }
    private void Relay_Connection_10() {
    }
    private void Relay_Connection_11() {
    }
    private void Relay_Connection_12() {
        // Raises the one-shot pulse that is read through Out.
        output_Link_Out = true;
    }
    private void Relay_Connection_13() {
    }
    public delegate void uScriptEventHandler(System.Object sender, LogicEventArgs args);
    public class LogicEventArgs : System.EventArgs {
    }
}
