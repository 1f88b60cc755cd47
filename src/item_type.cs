//物品种类，存档时按int保存
public enum item_type { accessory, de_prop, prop, no_point_prop, making }
