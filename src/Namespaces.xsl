<?xml version="1.0" encoding="utf-8"?>
<!-- Applied to the file after DataSet.WriteXml: puts the namespaces back, the card details in db
and the collector's own columns, Total included, in inv, and puts the id back as the card's
attribute. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:am="http://www.cardcollection.example/" xmlns:db="http://www.cardcollection.example/database" xmlns:inv="http://www.cardcollection.example/inventory">
	<xsl:output method="xml" indent="yes"/>
	<xsl:template match="/*">
		<am:inventory>
			<xsl:for-each select="*">
				<db:card db:id="{*[local-name()='Id']}">
					<xsl:for-each select="*[local-name()!='Id']">
						<xsl:choose>
							<xsl:when test="position() &lt; 6">
								<xsl:element name="db:{local-name()}" namespace="http://www.cardcollection.example/database"><xsl:value-of select="."/></xsl:element>
							</xsl:when>
							<xsl:otherwise>
								<xsl:element name="inv:{local-name()}" namespace="http://www.cardcollection.example/inventory"><xsl:value-of select="."/></xsl:element>
							</xsl:otherwise>
						</xsl:choose>
					</xsl:for-each>
				</db:card>
			</xsl:for-each>
		</am:inventory>
	</xsl:template>
</xsl:stylesheet>
