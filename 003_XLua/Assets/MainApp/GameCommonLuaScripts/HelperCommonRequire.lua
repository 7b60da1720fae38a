-- Placeholder: the game's HelperCommonRequire module did not ship.
return {}
