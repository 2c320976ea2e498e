<?xml version="1.0" encoding="utf-8"?>
<!-- The default publish stylesheet: a saved inventory as an HTML page. The five variables are
filled in with the publish settings and the day's date before the transform. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:db="http://www.cardcollection.example/database" xmlns:inv="http://www.cardcollection.example/inventory" exclude-result-prefixes="db inv">
	<xsl:output method="html" indent="yes"/>
	<xsl:variable name="Name"/>
	<xsl:variable name="EMail"/>
	<xsl:variable name="Payment"/>
	<xsl:variable name="Shipping"/>
	<xsl:variable name="Date"/>
	<xsl:template match="/">
		<html>
			<head>
				<title>Inventory of <xsl:value-of select="$Name"/></title>
			</head>
			<body>
				<h1>Inventory of <xsl:value-of select="$Name"/></h1>
				<p>
					Contact: <xsl:value-of select="$EMail"/><br/>
					Payment: <xsl:value-of select="$Payment"/><br/>
					Shipping: <xsl:value-of select="$Shipping"/><br/>
					Updated: <xsl:value-of select="$Date"/>
				</p>
				<table border="1">
					<tr>
						<th>Name</th><th>Type</th><th>Rarity</th><th>Set</th><th>Number</th>
						<th>Condition</th><th>Price</th><th>Have</th><th>Keep</th><th>Total</th>
					</tr>
					<xsl:for-each select="/*/db:card">
						<tr>
							<td><xsl:value-of select="db:Name"/></td>
							<td><xsl:value-of select="db:Type"/></td>
							<td><xsl:value-of select="db:Rarity"/></td>
							<td><xsl:value-of select="db:Set"/></td>
							<td><xsl:value-of select="db:Number"/></td>
							<td><xsl:value-of select="inv:Condition"/></td>
							<td>$<xsl:value-of select="inv:Price"/></td>
							<td><xsl:value-of select="inv:Have"/></td>
							<td><xsl:value-of select="inv:Keep"/></td>
							<td>$<xsl:value-of select="inv:Total"/></td>
						</tr>
					</xsl:for-each>
				</table>
			</body>
		</html>
	</xsl:template>
</xsl:stylesheet>
