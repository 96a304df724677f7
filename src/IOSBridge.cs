using UnityEngine;

//暂未添加IOS协议
public class IOSBridge : Bridge {}
