-- Placeholder: the game's ConfigCodeCommonRequire module did not ship.
return {}
