/*
 * Names two app variants as enum values, in declaration order.
 */
using UnityEngine;

public enum AppType {
	GooglePlay_iOsFree,
	Amazon_iOsFull
}
